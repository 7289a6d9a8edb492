/*
 * Runs one level button on the level select screen. It follows a moving control object, shows the
 * level's saved stars, lock, best time and orb marker while on screen, and loads the level when
 * released. Start must run first: it stores the offset and finds the marker objects named after
 * this button plus a suffix. OnTouchHold and Update share touched_down to show the pressed
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class level_select_button : MonoBehaviour
{
	
	/// GameObject stuff
	
	public GameObject control_go;
	
	
	/// Movement		
		
	public float scale_factor = 0.9f;
	private GameObject world_name;
	private Vector3 orig_pos;
	private bool show_first_frame = false;
	private bool hide_first_frame = false;
	private bool locked_level = false;
	private string level_score_string = "_score";
	private string bestTimeText = "BestTime";
	private string deadString = "_rips";
	private string orbString = "_orb_collected";
	private float level_time = 0f;
	private int level_score = 0;
	private int level_deads = 0;
	
	private string level_key = "";
	
	/// Nach-Gameobjects
	private GameObject lock_lgo;
	private GameObject star_1go;
	private GameObject star_2go;
	private GameObject star_3go;
	private GameObject time_lgo;
	private GameObject deads_lgo;
	private GameObject miniorb_lgo;
	
	/// audio
	private	AudioClip click_fx;

	
	
	// Textures when button is pressed or not
	public Texture2D basic_tex;
	public Texture2D pushed_tex;

	// Touch controls
	private bool touched_down = false;

	
	/// ============= Unity Scripts ==============
	/// 
	

	// Use this for initialization
	public virtual void Start () 
	{
		orig_pos = transform.position;
		world_name = GameObject.Find ("NameWorld");
		
		// Shrinks the button once at start, so a scale of 1 becomes 0.9.
		transform.localScale = transform.localScale * scale_factor;;
		
		/// Nachbeobjekte
		lock_lgo = GameObject.Find (name + "_lock");
		star_1go = GameObject.Find (name + "_star1");
		star_2go = GameObject.Find (name + "_star2");
		star_3go = GameObject.Find (name + "_star3");
		time_lgo = GameObject.Find (name + "_time");
		deads_lgo = GameObject.Find (name + "_deads");
		miniorb_lgo = GameObject.Find (name + "_miniorb");
		
		
		// Every marker starts hidden; only WorldChanged turns them on.
		lock_lgo.renderer.enabled = false;
		star_1go.renderer.enabled = false;
		star_2go.renderer.enabled = false;
		star_3go.renderer.enabled = false;
		time_lgo.renderer.enabled = false;
		deads_lgo.renderer.enabled = false;
		miniorb_lgo.renderer.enabled = false;
		
		click_fx = Resources.Load ("sounds/menu_click") as AudioClip;
	}
	
	/// <summary>
	/// Each key is the world object's name, this button's last two characters and a suffix, so
	/// world W and button Level_05 read W05_score. Markers are only switched on here, so LevelReset
	/// must run first to clear the previous world's markers.
	/// </summary>
	public virtual void  WorldChanged (){	
		// Checking Stars
		level_key = (((world_name.name + name.Substring(name.Length-2,2))) + level_score_string);
		if ( PlayerPrefs.HasKey(level_key) == true ){
			level_score = PlayerPrefs.GetInt(level_key);
			// A score of 2 shows two stars; a missing key or a negative score locks the level.
			if (level_score > 0 ) star_1go.renderer.enabled = true;
			if (level_score > 1 ) star_2go.renderer.enabled = true;
			if (level_score > 2 ) star_3go.renderer.enabled = true;
			if (level_score < 0) {
					lock_lgo.renderer.enabled = true;
					locked_level = true;
			}
		}else{
			lock_lgo.renderer.enabled = true;
			locked_level = true;
		}
		
		// Level_01 stays unlocked whatever its saved score.
		if ( name == "Level_01" ){
					lock_lgo.renderer.enabled = false;
					locked_level = false;
		}
	
		// Checking Time
		level_key = (((world_name.name + 
												name.Substring(name.Length-2,2)) 
												+ bestTimeText));
		if ( PlayerPrefs.HasKey(level_key) == true ){
			level_time = PlayerPrefs.GetFloat(level_key);
			TextMesh time_text = time_lgo.GetComponent<TextMesh>();
			// Shown with two decimals, so 41.5 reads 41.50.
			time_text.text = level_time.ToString("f2");
			time_lgo.renderer.enabled = true;
		}
	
		// Checking Deads
		
		level_key = (((world_name.name + 
												name.Substring(name.Length-2,2)) 
												+ deadString));
	if ( PlayerPrefs.HasKey(level_key) == true ){
			level_deads = PlayerPrefs.GetInt(level_key);
			TextMesh deads_text = deads_lgo.GetComponent<TextMesh>();
			deads_text.text = level_deads.ToString();
				deads_lgo.renderer.enabled = false;
		}
		
		// Checking Orbs
		level_key = (((world_name.name + name.Substring(name.Length-2,2) + orbString)));
		if ( PlayerPrefs.HasKey(level_key) == true ){
				miniorb_lgo.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Returns the button to a blank, unlocked state for the next WorldChanged.
	/// </summary>
	public virtual void  LevelReset (){
		lock_lgo.renderer.enabled = false;
		locked_level = false;
		star_1go.renderer.enabled = false;
		star_2go.renderer.enabled = false;
		star_3go.renderer.enabled = false;
		time_lgo.renderer.enabled = false;
		deads_lgo.renderer.enabled = false;
		miniorb_lgo.renderer.enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		transform.position = orig_pos + control_go.transform.position;
		
		
		// The flag makes each crossing of y = -20 act once: WorldChanged when rising above it,
		// LevelReset when dropping below. At exactly -20 neither runs.
		if ((transform.position.y > -20f)	&& (show_first_frame == false)) 
			{ 
				show_first_frame = true;
				WorldChanged(); 
			}
		if ((transform.position.y < -20f)	&& (show_first_frame == true)) 
			{ 
				show_first_frame = false;
				LevelReset(); 
			}
		
		if (touched_down) renderer.material.mainTexture = pushed_tex;
		else renderer.material.mainTexture = basic_tex;
		// Cleared every frame, so the pressed texture holds only while OnTouchHold keeps being
		// called.
		touched_down = false;
	}
	
	public virtual void OnMouseDown()
	{
	}
	
	public virtual void OnMouseUp()
	{	
		if (locked_level == false){
			AudioSource.PlayClipAtPoint(click_fx, new Vector3(0f, 0f, 0f));
			// The scene name uses the same prefix as the save keys; a locked button ignores the
			// release.
			Application.LoadLevel(world_name.name + name.Substring(name.Length-2,2));
			}
	}
	
	public virtual void OnTouchHold()
		{
			touched_down = true;
		}
}
