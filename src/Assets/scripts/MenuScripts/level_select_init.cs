/*
 * Prepares the level select screen once at Start. It runs game time at 1.5 times real time and
 * collects world names from objects tagged WorldItem. On the first run only, it seeds each world's
 * twelve score keys with -1, leaving scores already saved as they are. It then shows the summed
 * positive scores out of the maximum possible stars and the stored orb total, which reads 0 when
 * the key is missing.
 */
using UnityEngine;

[System.Serializable]
public class level_select_init : MonoBehaviour
{
	// GameObjekts
	private GameObject star_count;
	private GameObject orb_count;
	
	// Stars
	private int stars = 0;
	
	// Level scores
	private int locked_level = -1;
	private int open_level = 0;
	private int one_star_level = 1;
	private int two_star_level = 2;
	private int three_star_level = 3;
	
	// S.Strings
	private string level_text = "level_";
	private string level_score_string = "_score";
	private string level_orb_collected = "_orb_collected";
	private string total_orbs_collected = "total_orbs_colleced";
	
	// Inited bool
	private string levels_inited_once = "levels_are_inited";
	
	/// World names
	private UnityScript.Lang.Array world_list = new UnityScript.Lang.Array();


	
	public virtual void GetWorldNames(){
		GameObject[] world_gameObjects = GameObject.FindGameObjectsWithTag("WorldItem");
		foreach (GameObject world_object in world_gameObjects){
			// The first five characters are dropped and the rest lowercased, so ItemsFire becomes
			// fire.
			world_list.Push( world_object.name.Substring(5, world_object.name.Length-5).ToLower() );
		}
	}
	
	public virtual void FirstInit(){
		// Checking if this has been inited
		if (PlayerPrefs.HasKey(levels_inited_once) == true) return;
		// else init levels
		foreach (string world in world_list){
			// Levels 1 to 12 get a two-digit number, e.g. world fire and i = 7 give
			// level_fire_07_score.
			for (int i=1; i < 13; i++){
				string score_word = level_text+world+"_";
				if (i<10) score_word += "0" + i;
				else score_word += i;
				score_word += level_score_string;
				if ( PlayerPrefs.HasKey(score_word) == false ){
					PlayerPrefs.SetInt(score_word, locked_level);
				}

			}
		}
		// Inited levels
		PlayerPrefs.SetInt(levels_inited_once, 1);
	}

	public virtual void  SetStarsAndOrbs (){
		foreach (string world in world_list){
			for (int i=1; i < 13; i++){
				string score_word = level_text+world+"_";
				if (i<10) score_word += "0" + i;
				else score_word += i;
				score_word += level_score_string;
				if ( PlayerPrefs.HasKey(score_word) == true ){
					int count = PlayerPrefs.GetInt(score_word);
					if (count > 0) stars += count;
				}
			}
		}
		
		// Write to screen
		
		TextMesh text_mesh = star_count.GetComponent<TextMesh>();
		
		// Three stars per level over twelve levels, so two worlds give a maximum of 72.
		text_mesh.text = stars+"/"+world_list.length*12*3;
			
		text_mesh = orb_count.GetComponent<TextMesh>();
		text_mesh.text = PlayerPrefs.GetInt(total_orbs_collected).ToString();
		
	}
	

	
	// Use this for initialization
	public virtual void Start () 
	{
		Time.timeScale = 1.5f;
		
		star_count = GameObject.Find ("StarCount");
		orb_count = GameObject.Find ("OrbCount");
		
		GetWorldNames();
		FirstInit();
		SetStarsAndOrbs();
		
		// Hiding ad eq if found!
		GameObject audio_init = GameObject.Find("Audio_init");
		if (audio_init != null)audio_init.SendMessage("HideAds");
		else PlayerPrefs.SetInt("DebugAdOn", 0); 
	}
}
