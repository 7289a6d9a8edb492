/*
 * Drives one level: the blob's start, death and respawn, the end-of-level animation and hand-off
 * to the result menu, orb pickup, a timed ad cycle and achievement tracking. Awake may divert to a
 * blueprint scene. Start caches scene objects, resets global gravity and freezes time until the
 * first input; after that, Update runs the pause check, ads, physics nudge, end animation and face
 * choice. Trigger callbacks decide death, level end or orb pickup. Achievement flags are loaded
 * from PlayerPrefs once, written back when earned, and announced as 1-based numbers in
 * handleAchievement messages to the Audio_init object, which also gets ShowAds and HideAds.
 */
using UnityEngine;

public class BlobScript: MonoBehaviour  {
	
	public enum Blob_state {small_blob, normal_blob, large_blob}; 
	private const string orb_collect = "_orb_collected";
	private const string total_collect = "total_orbs_colleced";
	private const string bp_text = "blueprint_";
	public Vector3 starting_point;
	public Texture2D[] skins;
	public Texture2D[] faces;
	public bool disable_face;
	private int dead_comrades;
	private int phys_bug_counter = 0;
	public int spring_force = 3000;
	public float face_change_limit = 1.5f;
	public int phys_bug_killer = 8;
	/// <summary>
	/// Stays true while the blob glides toward the star; cleared once within 1 unit, when the
	/// vortex is pushed back and the shrink-and-spin phase starts.
	/// </summary>
	private bool level_solved_phase_one = true;
	//UI
	public Texture2D pause_icon;
	public Texture2D start_icon;
	private GameObject skini;
	private GameObject facei;
	private GameObject timeri;
	public GameObject dead_green;
	public GameObject dead_black;
	public GUIStyle custom_button;
	
	public float shrink_factor = 2.0f;
	public float shrink_speed = 2;
	public float grow_factor = 2.0f;
	public float grow_speed = 2;
	public float change_size_duration = 5;
	
	private bool change_state;
	
	private bool level_solved;
	private GameObject level_end_vortex;
	private Vector3 level_end_target;
	/// <summary>
	/// Set on the first Star contact; any later Star contact ends the level instead of starting the
	/// animation.
	/// </summary>
	private bool star_touched;
	
	private float level_pass_time;
	
	private Quaternion d_rotation = Quaternion.identity;
	
	private pause_menu menp;
	
	private bool waiting_for_touch = true;
	private bool isIntro;
	private bool isInvGravity;
	
	private bool levelWithWater;
	
	public float game_speed = 1.5f;
	
	//In Game show orb coll
	public GameObject orb_show;
	public Vector3 orb_show_pos;
	private Timer stimer;
	
	/// <summary>
	/// Phase of the bobbing start prompt, advanced on every OnGUI call.
	/// </summary>
	private float stupid_self_timer;
	
	private AudioClip burning_fx;
	private AudioClip portal_touch_fx;
	
	//ACHIEVEMENTS
	private const string kill2sec = "a_killedin2seconds";
	private bool a_kill2sec;
	private const string totaldeadcomrades = "a_totaldeadcomrades";	
	private bool a_totaldeadcomrades;
	/// <summary>
	/// Lifetime deaths loaded at Start; this level's deaths are added to it whenever it is saved.
	/// </summary>
	private int totaldeadcomrades_count=0; // for save
	private const string under3sec = "a_completedin3seconds";
	private bool a_under3sec;
	private const string orbs50 = "a_collected50orbs";
	private bool a_orbs50;
	/// <summary>
	/// Orb count kept under the orbs50 key, separate from total_collect, and no longer advanced
	/// once the 50-orb achievement is earned.
	/// </summary>
	private int totalorbscollected=0;
	private const string first11 = "a_first11";
	private bool a_first11;
	private const string over20sec = "a_completedover20seconds";
	private bool a_over20sec;
	private const string exact00sec = "a_exact00sec";
	private bool a_exact00sec;
	private const string flamedead = "a_flamedead";
	private bool a_flamedead;
	private const string toohigh = "a_toohigh";
	private bool a_toohigh;
	private GameObject a_mana;
	
	//AD
	private bool showingAd = false;
	private int adShowLoop = 60; // seconds
	private int adShowTime = 15; // time for show
	
	//GUI ratio
	float deviceAr = 1.5f;
	float customWidth = 960;
	float customHeight = 640;
	
	/// <summary>
	/// Maps a rectangle laid out for 960x640 onto the real screen, scaling x and width by the width
	/// ratio and y and height by the height ratio; e.g. on 1920x1080, csr(857,0,103,103) gives x
	/// 1714, width 206 and height about 173.8.
	/// </summary>
	Rect csr(float x, float y, float width, float height)
	{
		x = x*Screen.width/customWidth;
		y = y*Screen.height/customHeight;
		width = width*Screen.width/customWidth;
		height = height*Screen.height/customHeight;
		Rect a = new Rect (x, y, width, height);
		return a;
	}
	
	void Awake () {
		string ln = Application.loadedLevelName;
		// Until PlayerPrefs holds the matching blueprint key, opening one of these levels loads
		// the blueprint scene instead; other levels load normally.
		if (ln=="level_sky_01" && !PlayerPrefs.HasKey("blueprint_gas")) Application.LoadLevel("blueprint_gas");
		else if (ln=="level_sky_02" && !PlayerPrefs.HasKey("blueprint_orb")) Application.LoadLevel("blueprint_orb");
		else if (ln=="level_green_01" && !PlayerPrefs.HasKey("blueprint_magnet")) Application.LoadLevel("blueprint_magnet");
		else if (ln=="level_green_04" && !PlayerPrefs.HasKey("blueprint_steam")) Application.LoadLevel("blueprint_steam");
		else if (ln=="level_dusk_01" && !PlayerPrefs.HasKey("blueprint_rotate")) Application.LoadLevel("blueprint_rotate");
		else if (ln=="level_dusk_02" && !PlayerPrefs.HasKey("blueprint_fire")) Application.LoadLevel("blueprint_fire");
		else if (ln=="level_snow_01" && !PlayerPrefs.HasKey("blueprint_teleport")) Application.LoadLevel("blueprint_teleport");
		else if (ln=="level_snow_02" && !PlayerPrefs.HasKey("blueprint_heavy")) Application.LoadLevel("blueprint_heavy");
		else if (ln=="level_mystery_01" && !PlayerPrefs.HasKey("blueprint_gear")) Application.LoadLevel("blueprint_gear");
		else if (ln=="level_mystery_03" && !PlayerPrefs.HasKey("blueprint_gravity")) Application.LoadLevel("blueprint_gravity");
	}
	void check_achievements(){
		if (PlayerPrefs.HasKey(kill2sec)) {
			a_kill2sec =true;
		}
		if (PlayerPrefs.HasKey(totaldeadcomrades)) {
			totaldeadcomrades_count=PlayerPrefs.GetInt(totaldeadcomrades);
			// Thresholds match the in-game checks: more than 1000 deaths, more than 49 orbs.
			if (totaldeadcomrades_count>1000) a_totaldeadcomrades=true;
			
		}
		if (PlayerPrefs.HasKey(under3sec)) {
			a_under3sec =true;
		}
		if (PlayerPrefs.HasKey(orbs50)) {
			totalorbscollected=PlayerPrefs.GetInt(orbs50);
			if (totalorbscollected>49) a_orbs50=true;
			
		}
		if (PlayerPrefs.HasKey(first11)) {
			a_first11 =true;
		}
		if (PlayerPrefs.HasKey(over20sec)) {
			a_over20sec =true;
		}
		if (PlayerPrefs.HasKey(exact00sec)) {
			a_exact00sec =true;
		}
		if (PlayerPrefs.HasKey(flamedead)) {
			a_flamedead =true;
		}
		if (PlayerPrefs.HasKey(toohigh)) {
			a_toohigh =true;
		}
	}
	// Use this for initialization
	void Start () {
		skini = GameObject.Find("Skin");
		facei = GameObject.Find("Facee");
		timeri = GameObject.Find("Timer Text");
		stimer = timeri.GetComponent<Timer>();
		menp = gameObject.GetComponent<pause_menu>();
		dead_comrades=0;
		// Physics and Time.time stay halted until Update sees the first input.
		Time.timeScale=0;
		starting_point = transform.position;
		skini.renderer.material.mainTexture=skins[Random.Range(0,skins.Length)];
		if (disable_face) facei.renderer.enabled=false;
		d_rotation.eulerAngles = new Vector3(90,-90,90);
		if (Application.loadedLevelName=="level_intro") {isIntro=true;}
		// Physics.gravity is global and outlives the scene, so it is reset for each level;
		// level_mystery_12 starts inverted.
		Physics.gravity = new Vector3(0,-9.81f,0);
		if (Application.loadedLevelName=="level_mystery_12") {isInvGravity=true; Physics.gravity = -Physics.gravity;}
		burning_fx = Resources.Load("sounds/burning") as AudioClip;
		portal_touch_fx = Resources.Load("sounds/portal_touch") as AudioClip;
		if (Application.loadedLevelName.Contains("green")) {
			levelWithWater=true;
		}
		else levelWithWater=false;
		a_mana = GameObject.Find("Audio_init");
		check_achievements();
		// OnGUI uses this ratio to choose the start prompt layout.
		deviceAr = (float)Screen.width/(float)Screen.height;
	}
	
	void StartPause() {
		menp.enabled=true;
		menp.pauseStart();
		Time.timeScale=0;
	}
	
	//UI
	void OnGUI () {
		if (!waiting_for_touch && !level_solved && menp!=null && !menp.enabled && !isIntro) {
			if(GUI.Button(csr(857,0,103,103), pause_icon,custom_button) ) {
				StartPause();
			}
		}
		if (waiting_for_touch) {
			// drift stays within -7 to 7; OnGUI can run several times per frame, so the bobbing
			// speed follows the GUI event count.
			int drift = Mathf.FloorToInt(7*Mathf.Sin(stupid_self_timer));
			stupid_self_timer += 0.10f;
			// Wider than 1.52 (e.g. 16:9 at 1.78) uses the first position; 3:2 at 1.5 or narrower
			// uses the second.
			if (deviceAr>1.52f) GUI.Box(csr(670,540+drift,161,49),start_icon,custom_button);
			else GUI.Box(csr(709,560+drift,161,49),start_icon,custom_button);
		}
	}
	
	void FixedUpdate() {
		// Follows the physical landscape orientation, flipping the screen when the device is
		// turned over.
		if (Input.deviceOrientation==DeviceOrientation.LandscapeLeft && Screen.orientation!=ScreenOrientation.LandscapeLeft) {
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		if (Input.deviceOrientation==DeviceOrientation.LandscapeRight && Screen.orientation!=ScreenOrientation.LandscapeRight) {
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
	
	void OnDestroy() {
		// Hides an ad left showing so it does not outlast the scene.
		if (showingAd) a_mana.SendMessage("HideAds");
	}
	
	// Update is called once per frame
	void Update () {
		//detect click or touch
		if (waiting_for_touch) {
			if (Input.anyKey) {
				waiting_for_touch=false;
				Time.timeScale = game_speed;
			}
			// Returning here skips pause, ads, animation and faces until the first input.
			return;}
		if ((Input.GetKeyDown(KeyCode.Menu)
		    || Input.GetKeyDown(KeyCode.Escape)) && !level_solved && menp!=null && !menp.enabled && !isIntro) {
			StartPause();
		}
		//AD
		if ((int)Time.realtimeSinceStartup%adShowLoop>=adShowLoop-adShowTime) {
			if (!showingAd) {showingAd=true;
				a_mana.SendMessage("ShowAds");
			}
		}
		else if (showingAd) {showingAd=false;
			a_mana.SendMessage("HideAds");
		}
		//PhysicsBugPlay
		++phys_bug_counter;
		// The counter must exceed phys_bug_killer, so with 8 a unit upward force is applied every
		// ninth frame.
		if (phys_bug_counter>phys_bug_killer) {
			rigidbody.AddForce(Vector3.up);
			phys_bug_counter=0;
		}
		//End level animation
		if (level_solved) {
			if (level_solved_phase_one) {
				// Each frame covers 5% of the remaining distance, so the pace depends on frame
				// rate; within 1 unit the vortex moves 6 along z and the blob follows it.
				if (Vector3.Distance(transform.position, level_end_target)<1.0f) {
					level_solved_phase_one = false;
					level_end_vortex.transform.position+=new Vector3 (0,0,6);
					level_end_target=level_end_vortex.transform.position;
				}
				transform.position= Vector3.Lerp(transform.position, level_end_target, 0.05f);
			}
			else {
				transform.position= Vector3.Lerp(transform.position, level_end_target, 0.05f);
				// Shrinks toward 0.1 scale while turning 6 degrees per frame around z.
				transform.localScale=Vector3.Lerp(transform.localScale, new Vector3(0.1f,0.1f,0.1f),0.05f);
				transform.Rotate(Vector3.forward*-6);
			}
			
		}
		// Comparisons are strict, so at exactly plus or minus face_change_limit none matches and
		// the face stays as it was; faces needs at least three entries.
		if (rigidbody.velocity.y>face_change_limit) {
			facei.renderer.material.mainTexture=faces[1];
		}
		if (rigidbody.velocity.y<-face_change_limit) {
			facei.renderer.material.mainTexture=faces[2];
		}
		if (rigidbody.velocity.y>-face_change_limit) {
			if (rigidbody.velocity.y<face_change_limit) {
				facei.renderer.material.mainTexture=faces[0];
			}
		}
	}
	void KillWithSplat() {
		Instantiate(dead_green, transform.position, d_rotation);
	}
	void KillWithPuff() {
		// Played at the world origin, not at the blob.
		AudioSource.PlayClipAtPoint(burning_fx,new Vector3(0,0,0));
		Instantiate(dead_black, transform.position, d_rotation);
		if (!a_flamedead) {
			a_flamedead=true;
			a_mana.SendMessage("handleAchievement",18);
			Debug.Log("burned with fire");
			PlayerPrefs.SetInt(flamedead,1);
		}
	}
	void ResetBlobOnDeath() {
		transform.position = starting_point;
		skini.renderer.material.mainTexture=skins[Random.Range(0,skins.Length)];
		++dead_comrades;
		if (!a_totaldeadcomrades) {
			// Lifetime deaths are the loaded count plus this level's; e.g. 998 stored and a third
			// death here gives 1001 and unlocks. After unlocking, the total is no longer saved.
			if (totaldeadcomrades_count+dead_comrades>1000) {
				a_totaldeadcomrades=true;
				a_mana.SendMessage("handleAchievement",2);
				Debug.Log("1000 deads");
			}
			PlayerPrefs.SetInt(totaldeadcomrades, totaldeadcomrades_count+dead_comrades);
		}
		// Read before the timer is reset below, so it measures how long this attempt lasted.
		if (!a_kill2sec && stimer!=null && stimer.GetTime()<2.0f) {
			a_kill2sec=true;
			PlayerPrefs.SetInt(kill2sec,1);
			a_mana.SendMessage("handleAchievement",1);
			Debug.Log("Dead under 2 seconds");
		}
		if (stimer!=null) stimer.ResetTimer();
		rigidbody.isKinematic=false;
		rigidbody.velocity=Vector3.zero;
		rigidbody.angularVelocity=Vector3.zero;
		// Restores the level's starting gravity direction if it was flipped during the attempt.
		if (!isInvGravity && Physics.gravity.y>0.0f) Physics.gravity = -Physics.gravity;
		if (isInvGravity && Physics.gravity.y<0.0f) Physics.gravity = -Physics.gravity;
		transform.eulerAngles=new Vector3 (0.0f,0.0f,0.0f);
	}
	void OnTriggerStay(Collider other) {
		// Also fires while the blob stays inside a destroyer, so lingering contact keeps killing
		// and respawning it.
		if (other.tag=="Destroyer" && !level_solved) {
			if (other.name.Contains("Fire") || other.name.Contains("heavy")) KillWithPuff();
			else KillWithSplat();
			ResetBlobOnDeath();
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.tag=="Destroyer" && !level_solved) {
			// A collider whose name contains Destroyer leaves no corpse, yet the blob is still
			// reset below.
			if (other.name.Contains("Fire") ||  other.name.Contains("heavy")) KillWithPuff();
			else if(!other.name.Contains("Destroyer")) KillWithSplat();
			
			if (!a_toohigh && other.name.Contains("Top")) {
				a_toohigh=true;
				PlayerPrefs.SetInt(toohigh,1);
				a_mana.SendMessage("handleAchievement",19);
				Debug.Log("Touched teh sky");
			}
			
			ResetBlobOnDeath();
			
		}
		else if (other.tag=="Star") {
			if (!star_touched) {
				AudioSource.PlayClipAtPoint(portal_touch_fx,new Vector3(0,0,0));
				level_end_vortex = other.gameObject;
				level_end_target=other.transform.position;
				// The star is nudged 0.5 along z; level_solved now blocks deaths and the pause
				// controls.
				other.transform.position+= new Vector3(0,0,0.5f);
				level_solved=true;
				stimer.StopTimer();
				if (!a_under3sec && stimer.GetTime()<3.0f) {
					a_under3sec=true;
					PlayerPrefs.SetInt(under3sec,1);
					a_mana.SendMessage("handleAchievement",3);
					Debug.Log("Level completed under 3 seconds");
				}
				if (!a_over20sec && stimer.GetTime()>20.0f) {
					a_over20sec=true;
					PlayerPrefs.SetInt(over20sec,1);
					a_mana.SendMessage("handleAchievement",6);
					Debug.Log("Level completed over 20 seconds");
				}
				if (!a_exact00sec) {
					// Two rounded decimals, so e.g. 12.004 gives "12.00" and unlocks, while 12.01
					// does not.
					string s = stimer.GetTime().ToString("f2");
					if (s.Substring(s.Length-2)=="00") {
						a_exact00sec=true;
						PlayerPrefs.SetInt(exact00sec,1);
						a_mana.SendMessage("handleAchievement",16);
						Debug.Log("Level completed on .00");
					}
				}
				// Kinematic so physics does not fight the scripted end animation.
				rigidbody.isKinematic=true;
				star_touched=true;
			}
			else {
				if (!a_first11 && Application.loadedLevelName=="level_sky_01") {
					a_first11=true;
					PlayerPrefs.SetInt(first11,1);
					if (a_mana!=null)
						a_mana.SendMessage("handleAchievement",5);
					Debug.Log("First level completed");
				}
				level_pass_time=stimer.GetTime();
				// Time is frozen and the result menu receives the level time and this level's
				// deaths.
				Time.timeScale=0f;
				split_menu splinter = gameObject.GetComponent<split_menu>();
				splinter.enabled=true;
				splinter.time_attemp=level_pass_time;
				splinter.setDeads(dead_comrades);
				splinter.levelDone();
			}
			
		}
		else if (other.tag=="Orb") {
			int pc=0;
			// Marks this level's orb as collected and bumps the overall total.
			PlayerPrefs.SetInt(Application.loadedLevelName+orb_collect,1);
			Destroy(other.gameObject);
			if (PlayerPrefs.HasKey(total_collect)) {
				pc=PlayerPrefs.GetInt(total_collect);
			}
			PlayerPrefs.SetInt(total_collect,pc+1);
			Instantiate(orb_show,orb_show_pos,Quaternion.identity);
			if (!a_orbs50) {
				++totalorbscollected;
				// The first orb counted unlocks 8; going past 49, i.e. the 50th, unlocks 4.
				if (totalorbscollected==1) {
					a_mana.SendMessage("handleAchievement",8);
					Debug.Log("Player has collected first orb");
				}
				if (totalorbscollected>49) {
					a_orbs50=true;
					a_mana.SendMessage("handleAchievement",4);
					Debug.Log("Player has collected 50 orbs");
				}
				PlayerPrefs.SetInt(orbs50,totalorbscollected);
			}
		}
	}
}
