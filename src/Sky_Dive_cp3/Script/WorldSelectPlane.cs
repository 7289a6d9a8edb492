/*
 * Drives one world tile in a menu carousel. The tile follows the SwypeElement object and grows as
 * it nears x = 0. It shows a lock unless enough stars are earned or a saved unlock key exists. On
 * release, an unlocked tile sends MoveUp to two scene objects, renames the NameWorld object to
 * my_name, and plays a click. The first Update reads the star count, settles the lock, and replays
 * the release if the saved returned-from-game id matches this tile.
 */
using UnityEngine;
using System;


public class WorldSelectPlane : MonoBehaviour {


	public Vector3 world_hide_vec;
	
	public string my_name;
	
	public int stars_required=0;	
	public bool locked=false;
	
	/// <summary>
	/// When false, Update skips the star-count lock test.
	/// </summary>
	bool final_mode=true; //when off, everything is unlocked
	
	bool force_unlock = false;
	GameObject swyper;
	
	GameObject level_show_control;
	
	Vector3 ori_pos;
	Vector3 ori_sca;
	GameObject hack_string_copy_via_go;
	
	GameObject lock_go;
	
	bool pulsating=false;
	
	AudioClip click_fx;
	
	
	string lock_text = "_lock";
	string unlock_text = "_unlocked";
	string unlock_button_text = "_unlock_button";
	
	string stars_text = "_Stars";
	
	bool first_runi=false;
	
	int star_count;
	
	string returned_from_game_text = "returned_from_game";
	bool returned_from_game = false;
	
	
	void Start () 
		{
			ori_pos=this.transform.position;
			ori_sca=this.transform.localScale;
			
			
	
			
			
			swyper=GameObject.Find("SwypeElement");
			
			level_show_control=GameObject.Find("World_level_show_control");
			
			hack_string_copy_via_go=GameObject.Find("NameWorld");
			

			// A saved "<name>_unlocked" key overrides both the inspector locked flag and the star
			// test, but only for tiles that require stars.
			if(stars_required>0 && PlayerPrefs.HasKey(this.name+unlock_text))
				force_unlock=true;
			
			
			if(locked && !force_unlock)
				{
				
				lock_go=GameObject.Find(this.name+lock_text);
				lock_go.renderer.enabled=true;
				
				}
			
						
			click_fx=Resources.Load("sounds/menu_click") as AudioClip;
			
		// The saved id selects a world by a fixed name fragment. A tile whose name contains that
		// fragment replays its release on the first Update.
		if(PlayerPrefs.HasKey(returned_from_game_text))
			{
				int d_id=PlayerPrefs.GetInt(returned_from_game_text);
				// id 1 means 1st world ("Sky"), 2 = green...
				if(d_id==1 && this.name.Contains("Sky") )
					returned_from_game = true;
				else
				if(d_id==2 && this.name.Contains("Green") )
					returned_from_game = true;
				else
				if(d_id==3 && this.name.Contains("Dusk") )
					returned_from_game = true;
				else
				if(d_id==4 && this.name.Contains("Snow") )
					returned_from_game = true;
				else
				if(d_id==5 && this.name.Contains("Mystery") )
					returned_from_game = true;
			}
		}
	
	
	public void OnTouchHold()
		{
		}
	
	
	

	void Update () {
		
		
		if(first_runi == false)
			{
			first_runi=true;
			//stars for this world, if zero it is new
			
			string star_str= GameObject.Find("StarCount").GetComponent<TextMesh>().text;
			// Takes the number before the first slash, so "12/45" gives 12. Text with no slash, or
			// with no digits before the slash, makes Substring or Parse throw.
			star_count = Int32.Parse(star_str.Substring(0, star_str.IndexOf("/")));
			
			//can this be unlocked
			if(final_mode && star_count < stars_required && force_unlock !=true)
				{
				locked = true;
				lock_go=GameObject.Find(this.name+lock_text);
				lock_go.renderer.enabled=true;
				}		
					
			else
				if(stars_required > 0)
				{
				//unlock it and plus extra buttons and stars sign
				GameObject.Find(this.name+unlock_button_text).SetActiveRecursively(false);
				GameObject.Find(this.name+stars_text).SetActiveRecursively(false);
				}					
			
			if(returned_from_game)
				OnMouseUp();
			
			}
		
		
		// ori_pos acts as an offset from the swyper, so the tile follows both horizontal swipes
		// and vertical slides.
		this.transform.position=ori_pos+swyper.transform.position;
		
		
		// Scale is 5/(4 + |x|/20) times the original: 1.25 at x = 0 and 1.0 at |x| = 20. Beyond 20
		// the last scale set is kept.
		if(this.transform.position.x>=0)
			if(this.transform.position.x<20f)
				this.transform.localScale=5f/(4f+this.transform.position.x/20f)*ori_sca;
		
		
		if(this.transform.position.x<0)
			if(this.transform.position.x>-20f)
					this.transform.localScale=5f/(4f+Mathf.Abs(this.transform.position.x)/20f)*ori_sca;
	}
	
	
	public void OnMouseDown()
		{
		}
	
	
	public void OnMouseUp()
		{
		
		// A tile named "level_intro" loads that scene even when locked.
		if(my_name=="level_intro")
			Application.LoadLevel("level_intro");
		
		// Apart from the level_intro case, a locked tile ignores the release.
		if(locked==false)
			{
			swyper.SendMessage("MoveUp");
			
			level_show_control.SendMessage("MoveUp");
			
			//these bottom are really hack for backtokeeppos
			
			hack_string_copy_via_go.name=my_name;
			
			AudioSource.PlayClipAtPoint(click_fx, new Vector3(0, 0, 0));
			
			}
		}
}
