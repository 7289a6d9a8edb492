using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour
{

    public Texture2D[] world_menu_texs;

    public string[] world_order;
    public Texture2D logo_m;
    public Texture2D intro_m;
    public Texture2D rate_i;
    public Texture2D later_i;
    public Texture2D never_i;
    public Texture2D backb_i;
    public Texture2D options_gear_i;
    public Texture2D info_i;
    public Texture2D volume_i;
    public Texture2D volumem_i;
    public Texture2D social_i;
    public Texture2D playb_i;
    public Texture2D twitter_i;
    public Texture2D twitter2_i;
    public Texture2D facebook_i;
    public Texture2D facebook2_i;
    public Texture2D contact_i;
    public Texture2D contact2_i;
    public Texture2D leaderb_i;
    public Texture2D leaderb2_i;
    public Texture2D trophy_i;
    public Texture2D trophy2_i;
    public Texture2D fullver_i;
    public bool already_rated = false;

    public bool later_selected = false;

    public float rate_percentage = 0.2f;

    public float swipe_speed = 0.7f;

    public Vector2 scrollViewVector = Vector2.zero;

    public static float customWidth = 960;
    public static float customHeight = 640;


    public static Rect srt(float x, float y, float width, float height)
    {
        //Firstly, it is always better to convert your pixel coordinates to a normalized value to remove dependency of very high resolutions on your GUI look
        // customWidth and customHeight: represent the width and the height of your custom resolution
        x = x * Screen.width / customWidth;
        y = y * Screen.height / customHeight;
        width = width * Screen.width / customWidth;
        height = height * Screen.height / customHeight;

        Rect r = new Rect(x, y, width, height);

		return r;
    }


    private int m_state = 1;

    private string chosen_world;

    private bool buttons_active = true;

    private bool options_open = false;
    private bool social_open = false;

    public GUISkin s1;

    public void Start()
    {
		#if UNITY_IPHONE
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
		#endif
    }
    public void FixedUpdate()
    {
 #if UNITY_IPHONE
        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {//scroll phase
                buttons_active = false;
                scrollViewVector.x -= Input.GetTouch(0).deltaPosition.x * swipe_speed;
                return;
            }
        buttons_active = true;
			#endif

    }
    public void mainSelect()
    {

        if (GUI.Button(new Rect(100, 400, 70, 70), options_gear_i))
            options_open = !options_open;

        if (options_open)
        {

            if (GUI.Button(new Rect(100, 300, 70, 70), volume_i))
                AudioListener.pause = !AudioListener.pause;
            if (AudioListener.pause)
                GUI.Box(new Rect(100, 300, 70, 70), volumem_i);

            if (GUI.Button(new Rect(100, 200, 70, 70), info_i))
                Application.LoadLevel("level_credits");
        }
    }

    public void worldSelect()
    {




        GUI.Box(new Rect(0, 0, 490, 377), logo_m);


        scrollViewVector = GUI.BeginScrollView(new Rect(350, 100, 650, 610), scrollViewVector, new Rect(0, 0, 5809, 518));

        GUI.EndScrollView();




        if (GUI.Button(new Rect(10, 370, 330, 170), backb_i))
            m_state = 1;





    }


    public void levelSelect()
    {

        if (GUI.Button(new Rect(300, 10, 120, 80), "1"))
            Application.LoadLevel(chosen_world + "01");

        if (GUI.Button(new Rect(430, 10, 120, 80), "2"))
            Application.LoadLevel(chosen_world + "02");

        if (GUI.Button(new Rect(560, 10, 120, 80), "3"))
            Application.LoadLevel(chosen_world + "03");

        if (GUI.Button(new Rect(690, 10, 120, 80), "4"))
            Application.LoadLevel(chosen_world + "04");

        if (GUI.Button(new Rect(820, 10, 120, 80), "5"))
            Application.LoadLevel(chosen_world + "05");


        if (GUI.Button(new Rect(300, 100, 120, 80), "6"))
            Application.LoadLevel(chosen_world + "06");

        if (GUI.Button(new Rect(430, 100, 120, 80), "7"))
            Application.LoadLevel(chosen_world + "07");

        if (GUI.Button(new Rect(560, 100, 120, 80), "8"))
            Application.LoadLevel(chosen_world + "08");

        if (GUI.Button(new Rect(690, 100, 120, 80), "9"))
            Application.LoadLevel(chosen_world + "09");

        if (GUI.Button(new Rect(820, 100, 120, 80), "10"))
            Application.LoadLevel(chosen_world + "10");


        if (GUI.Button(new Rect(300, 190, 120, 80), "11"))
            Application.LoadLevel(chosen_world + "11");

        if (GUI.Button(new Rect(430, 190, 120, 80), "12"))
            Application.LoadLevel(chosen_world + "12");

        if (GUI.Button(new Rect(560, 190, 120, 80), "13"))
            Application.LoadLevel(chosen_world + "13");

        if (GUI.Button(new Rect(690, 190, 120, 80), "14"))
            Application.LoadLevel(chosen_world + "14");

        if (GUI.Button(new Rect(820, 190, 120, 80), "15"))
            Application.LoadLevel(chosen_world + "15");


        if (GUI.Button(new Rect(300, 280, 120, 80), "16"))
            Application.LoadLevel(chosen_world + "16");

        if (GUI.Button(new Rect(430, 280, 120, 80), "17"))
            Application.LoadLevel(chosen_world + "17");

        if (GUI.Button(new Rect(560, 280, 120, 80), "18"))
            Application.LoadLevel(chosen_world + "18");

        if (GUI.Button(new Rect(690, 280, 120, 80), "19"))
            Application.LoadLevel(chosen_world + "19");

        if (GUI.Button(new Rect(820, 280, 120, 80), "20"))
            Application.LoadLevel(chosen_world + "20");



        if (GUI.Button(new Rect(10, 370, 330, 170), backb_i))
            m_state = 2;

    }

    public void optionsSelect()
    {


        GUI.Box(new Rect(0, 0, 480, 320), logo_m);



        if (GUI.Button(new Rect(400, 10, 230, 160), "Sounds on/off"))
            AudioListener.pause = !AudioListener.pause;


        if (GUI.Button(new Rect(400, 190, 230, 160), "Credits"))
            Application.LoadLevel("level_credits");


        if (GUI.Button(new Rect(400, 370, 230, 160), "Reset Game"))
            PlayerPrefs.DeleteAll();


        if (GUI.Button(new Rect(10, 370, 330, 170), backb_i))
            m_state = 1;

    }

    public void socialSelect()
    {


        if (Screen.width == 480)
            return;

        GUI.Box(new Rect(0, 0, 480, 320), logo_m);




        if (GUI.Button(new Rect(400, 10, 230, 160), "1"))
            Application.LoadLevel(1);


        if (GUI.Button(new Rect(400, 190, 230, 160), "2"))
            Application.LoadLevel(2);


        if (GUI.Button(new Rect(400, 370, 230, 160), "3"))
            Application.LoadLevel(3);



        if (GUI.Button(new Rect(10, 370, 330, 170), backb_i))
            m_state = 1;

    }

    public void rateSelect()
    {
        if (Screen.width == 480)
            return;

        GUI.Box(new Rect(0, 0, 480, 320), logo_m);



        if (GUI.Button(new Rect(400, 10, 230, 160), "Rate"))
        {
            Application.OpenURL("http://phobos.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=000000000");
            m_state = 1;
        }

        if (GUI.Button(new Rect(400, 190, 230, 160), "Later"))
            m_state = 1;


        if (GUI.Button(new Rect(400, 370, 230, 160), "Never"))
            m_state = 1;

    }



    public void OnGUI()
    {

		#if UNITY_IPHONE
        GUI.skin = s1;

        if (m_state == 1)
            mainSelect();

        if (m_state == 2)
            worldSelect();

        if (m_state == 3)
            optionsSelect();

        if (m_state == 4)
            socialSelect();

        if (m_state == 5)
            rateSelect();

        if (m_state == 6)
            levelSelect();
			#endif

    }
}
