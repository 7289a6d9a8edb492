/*
 * Draws a level grid with Unity's immediate-mode GUI, laid out in a 960×640 design space, and
 * tracks per-level star counts in PlayerPrefs. Start fills star_table from PlayerPrefs through
 * init_level_stars, creating any missing key with the locked value, and then deactivates the
 * object, so OnGUI runs only after something reactivates it. Each OnGUI pass calls levelSelect,
 * which reads the chosen world from the NameWorld object's name and draws twelve tiles through
 * drawButton, each overlaid with a lock or one to three stars from the cached table. The back
 * button either steps SwypeElement back by men_chan_vec or, once it sits at y 20 or below, loads
 * main_menu.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_level_select : MonoBehaviour
{
	/// <summary>
	/// Needs at least six entries, because levelSelect compares the chosen world with entry 5.
	/// </summary>
	public string[] world_order;
	public Texture2D backb_i;
	public Texture2D lev_sle_i;
	public Texture2D lock_i;
	public Texture2D star_i;
	public Vector2 scrollViewVector;
	public bool test_moud;
	public Vector3 men_chan_vec;
	private int locked_level;
	private int open_level;
	private int one_star_level;
	private int two_star_level;
	private int three_star_level;
	private string level_score_string;
	private int m_state;
	private string chosen_world;
	private bool buttons_active;
	private GameObject swaip;
	private GameObject hack_string;
	private System.Collections.Hashtable star_table;
	public GUISkin s1;
	
	/// <summary>
	/// All GUI rectangles in this class are written in this design resolution, and sr and srr scale
	/// them to the real screen.
	/// </summary>
	public static float customWidth = 960;
	
	public static float customHeight = 640;
	
	public static Rect sr(float x, float y, float width, float height)
	{
		// Each axis scales on its own, so on a 1920×1280 screen sr(60, 50, 120, 120) gives (120,
		// 100, 240, 240); screens that are not 3:2 stretch the tiles.
		x = x * Screen.width / customWidth;
		y = y * Screen.height / customHeight;
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
		var result = new Rect(x, y, width, height);
		return result;
	}
	
	public static Rect srr(Rect r)
	{
		// Same scaling as sr, but it takes a design-space Rect instead of four floats.
		return new Rect(0, 0, 1, 1)
		{
			x = r.x * Screen.width / customWidth,
			y = r.y * Screen.height / customHeight,
			width = r.width * Screen.width / customWidth,
			height = r.height * Screen.height / customHeight
		};
	}
	
	public virtual void init_level_stars()
	{
		foreach (string world_name in this.world_order)
		{
			// This returns rather than skipping, so the first world whose name contains intro ends
			// the scan, and neither it nor any later world gets table entries.
			if (world_name.Contains("intro")) return;
			
			// Indices 1 to 12 match the twelve tiles that levelSelect draws.
			for (int level_index = 1; level_index < 13; level_index++)
			{
				string level_key = world_name;
				// Pads the index to two digits, so for a world named X, index 3 gives X03_score
				// and index 11 gives X11_score, the same key drawButton rebuilds from its level
				// name.
				if (level_index < 10)
				{
					level_key = level_key + "0" + level_index;
				}
				else
				{
					level_key = level_key + level_index;
				}
				level_key = level_key + this.level_score_string;
				if (PlayerPrefs.HasKey(level_key))
				{
					// Hashtable.Add throws on a duplicate key, so a world listed twice in
					// world_order would fail here.
					this.star_table.Add(level_key, PlayerPrefs.GetInt(level_key));
				}
				else
				{
					// Unplayed levels are written as locked, so the key exists on later runs.
					PlayerPrefs.SetInt(level_key, this.locked_level);
					
					this.star_table.Add(level_key, this.locked_level);
				}
			}
		}
	}
	
	public virtual void Start()
	{
		Time.timeScale = 1.5f;
		
		// The table must exist before init_level_stars fills it.
		this.star_table = new System.Collections.Hashtable();
		this.swaip = GameObject.Find("SwypeElement");
		this.hack_string = GameObject.Find("NameWorld");
		this.init_level_stars();
		
		// The menu is hidden right after its data is loaded and stays inactive until another
		// object activates it.
		this.gameObject.active = false;
	}
	
	public virtual void drawButton(Rect rectangle, string number, string level_string)
	{
		// The texture and the button share one rectangle, so the button is drawn on top of the
		// tile image.
		GUI.DrawTexture(srr(rectangle), this.lev_sle_i, ScaleMode.StretchToFill, true, 0f);
		if (GUI.Button(srr(rectangle), number))
		{
			// The scene loaded is the world name plus the two-digit index.
			Application.LoadLevel(level_string);
		}
		// A level with no table entry yields null, which Convert.ToInt32 turns into 0, so it shows
		// neither a lock nor stars.
		var stars = System.Convert.ToInt32(this.star_table[level_string + this.level_score_string]);
		if (stars == this.locked_level)
		{
			// Offsets are added in design space before scaling, so each overlay keeps its place on
			// the tile at any screen size.
			GUI.DrawTexture(sr(rectangle.x + 80, rectangle.y + 30, 59, 59), this.lock_i, ScaleMode.StretchToFill, true, 0f);
		}
		if (stars == this.one_star_level)
		{
			// Stars sit along the tile's lower edge at x offsets 10, 45 and 80, which are 35
			// design units apart.
			GUI.DrawTexture(sr(rectangle.x + 10, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
		}
		if (stars == this.two_star_level)
		{
			GUI.DrawTexture(sr(rectangle.x + 10, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(sr(rectangle.x + 45, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
		}
		if (stars == this.three_star_level)
		{
			GUI.DrawTexture(sr(rectangle.x + 10, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(sr(rectangle.x + 45, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
			GUI.DrawTexture(sr(rectangle.x + 80, rectangle.y + 90, 34, 31), this.star_i, ScaleMode.StretchToFill, true, 0f);
		}
	}
	
	public virtual void levelSelect()
	{
		if (GUI.Button(sr(10, 530, 170, 90), this.backb_i))
		{
			// While SwypeElement is above y 20, the back button steps it back instead of leaving
			// the scene.
			if (this.swaip.transform.position.y > 20)
			{
				this.swaip.transform.position = this.swaip.transform.position - this.men_chan_vec;
			}
			else
			{
				Application.LoadLevel("main_menu");
			}
		}
		// At y below 20, only the back button is drawn this frame.
		if (this.swaip.transform.position.y < 20) return;
		// The selected world is read again from the NameWorld object's name on every GUI pass.
		this.chosen_world = this.hack_string.name;
		// Choosing the world at index 5 of world_order loads level_intro instead of showing a
		// grid.
		if (this.chosen_world == this.world_order[5])
		{
			Application.LoadLevel("level_intro");
		}
		else
		{
			// Four columns 230 design units apart and three rows 170 apart, with every tile 120
			// units square.
			this.drawButton(new Rect(60, 50, 120, 120), "1", this.chosen_world + "01");
			this.drawButton(new Rect(290, 50, 120, 120), "2", this.chosen_world + "02");
			this.drawButton(new Rect(520, 50, 120, 120), "3", this.chosen_world + "03");
			this.drawButton(new Rect(750, 50, 120, 120), "4", this.chosen_world + "04");
			this.drawButton(new Rect(60, 220, 120, 120), "5", this.chosen_world + "05");
			this.drawButton(new Rect(290, 220, 120, 120), "6", this.chosen_world + "06");
			this.drawButton(new Rect(520, 220, 120, 120), "7", this.chosen_world + "07");
			this.drawButton(new Rect(750, 220, 120, 120), "8", this.chosen_world + "08");
			this.drawButton(new Rect(60, 390, 120, 120), "9", this.chosen_world + "09");
			this.drawButton(new Rect(290, 390, 120, 120), "10", this.chosen_world + "10");
			this.drawButton(new Rect(520, 390, 120, 120), "11", this.chosen_world + "11");
			this.drawButton(new Rect(750, 390, 120, 120), "12", this.chosen_world + "12");
		}
	}
	
	public virtual void OnGUI()
	{
		// The skin has to be set on each OnGUI call, before any control is drawn.
		GUI.skin = this.s1;
		this.levelSelect();
	}
	
	public virtual void Main()
	{
		
	}
	
	public menu_level_select()
	{
		this.scrollViewVector = Vector2.zero;
		// This value marks locked levels; 1 to 3 are star counts, and any other stored value draws
		// no overlay.
		this.locked_level = -1;
		this.one_star_level = 1;
		this.two_star_level = 2;
		this.three_star_level = 3;
		this.level_score_string = "_score";
		this.m_state = 1;
		this.buttons_active = true;
	}
}
