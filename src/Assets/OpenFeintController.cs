using UnityEngine;

/// <summary>
/// Singleton bridge to the OpenFeint facade. It receives ReportAchievement, ReportScore and
/// IsReportedSuccessfully by SendMessage. Service calls are skipped in the editor.
/// </summary>
public class OpenFeintController : MonoBehaviour
{
		private const string appName = "";
		private const string key = "";
		private const string secret = "";
		private const string id = "";
		
		private static OpenFeintFacade openFeint;
	
		private static OpenFeintController instance;
	
		void Awake ()
		{
				// The first instance survives scene loads. A later copy destroys its whole
				// GameObject, along with every other component on it.
				if (instance == null) {
						instance = this;
						DontDestroyOnLoad (this);
				}else{
						Destroy (gameObject);
				}
		}
		void Start ()
		{
				openFeint = new OpenFeintFacade ();
				Init ();
		}
		
		void OnGUI ()
		{
		
				// Shows "Initialize OpenFeint" while GUI is enabled. Otherwise it shows the login
				// or initialisation state.
				if (GUI.Button (new Rect (10f, 10f, 300f, 80f), GUI.enabled == false ? openFeint.isUserLoggedIn () == false ? openFeint.isInitialized () == false ?"Error: Provide OpenFeint login data":"Initializing...":"OpenFeint Initialized":"Initialize OpenFeint")) {
						openFeint.Init (string.Empty, string.Empty, string.Empty, string.Empty, 1);
				}
		
				if (GUI.Button (new Rect (10f, 110f, 300f, 80f), "Open OpenFeint Dashboard")) {
						openFeint.OpenDashboard ();
				}		
		
				if (GUI.Button (new Rect (10f, 210f, 300f, 80f), "In Game Notification")) {
						openFeint.InGameNotification ("Notification", string.Empty);
				}
		
				if (GUI.Button (new Rect (410f, 10f, 300f, 80f), "Open OpenFeint Leaderboard")) {
						openFeint.LaunchDashboardWithLeaderboardID ("696166");
				}
		
				if (GUI.Button (new Rect (410f, 110f, 300f, 80f), "Open OpenFeint Leaderboards")) {
						openFeint.LaunchLeaderboards ();				
				}
		
				if (GUI.Button (new Rect (410f, 210f, 300f, 80f), "Open OpenFeint Achievements")) {
						openFeint.LaunchAchievements ();				
				}
				
				if (GUI.Button (new Rect (410f, 310f, 300f, 80f), "UnlockAchievement")) {
						openFeint.UnlockAchievement (1053142);			
				}			
		
				if (GUI.Button (new Rect (10f, 310f, 300f, 80f), "GetHighScores")) {
			
						AndroidJavaObject scores = openFeint.GetHighScoresFromLeaderBoardId ("696166");			
				
						if (scores != null) {
				
								int count = scores.Call<int> ("size", new object[]{});
				
								if (count > 0) {
						
										AndroidJavaObject s0 = scores.Call<AndroidJavaObject> ("get", new object[]{0});
										long highestScore = s0.Get<long> ("score");
						
										openFeint.InGameNotification ("Highest score:" + highestScore, string.Empty);
				
								}
			
						}
			
				}
		
				if (GUI.Button (new Rect (10f, 410f, 300f, 80f), "IsAchievementUnlocked")) {	
						openFeint.InGameNotification ("Achievement 915212 unlocked " + openFeint.IsAchievementUnlocked ("915212"), string.Empty);
				}
		
				if (GUI.Button (new Rect (410f, 410f, 300f, 80f), "GetAchievements")) {
			
						AndroidJavaObject achievements = openFeint.GetAchievements ();			
				
						if (achievements != null) {
				
								int achievementsCount = achievements.Call<int> ("size", new object[]{});				
								int lockedCount = 0, unLockedCount = 0;
				
								for(int i = 0; i < achievementsCount; i ++) {
										AndroidJavaObject a = achievements.Call<AndroidJavaObject> ("get", new object[]{i});
										bool isUnlocked = a.Get<bool> ("isUnlocked");
										if(isUnlocked)
												unLockedCount ++;
										else
												lockedCount ++;
								}
				
								openFeint.InGameNotification ("You have " + lockedCount + " locked and " + unLockedCount + " unlocked achivements", string.Empty);
				
						}
			
				}
		}
		
		/// <summary>
		/// Static helpers use the facade created in Start and fail if called before it exists. Init
		/// runs only when the user is neither logged in nor initialised.
		/// </summary>
		public static void Init ()
		{
				if(!Application.isEditor && !openFeint.isUserLoggedIn () && !openFeint.isInitialized ()) {
						Debug.Log ("---- INIT OpenFeint ----");
						openFeint.Init (string.Empty, string.Empty, string.Empty, string.Empty, 1);
				}
		}
		
		public static void ReportScore (int score, string leaderboard)
		{
				// Scores are dropped, not queued, when nobody is logged in.
				if (!Application.isEditor && openFeint.isUserLoggedIn ())
						openFeint.SubmitScore (leaderboard, score);
		}
		public static void ViewDashboard()
		{
			if(!Application.isEditor)
				openFeint.OpenDashboard ();
		}
		void ReportAchievement (int id)
		{
				if (!Application.isEditor && openFeint.isUserLoggedIn ())
						openFeint.UnlockAchievement (id);
		}
		void ReportScore (int score)
		{
				// "696166" is the leaderboard id used by every call here, so change all of them
				// together.
				ReportScore (score, "696166");
		}
		void IsReportedSuccessfully (int id)
		{
				// In the editor this always falls through to ReportAchievement, which does nothing
				// there, so the achievement stays pending.
				if (!Application.isEditor && openFeint.IsAchievementUnlocked (id.ToString ()))
						gameObject.SendMessage ("ReportedSuccessfully", id);
				else
						ReportAchievement (id);
		}
		void ViewOurLeaderBoard ()
		{
				if (!Application.isEditor)
						openFeint.LaunchDashboardWithLeaderboardID ("696166");
		}
		void ViewAchievements ()
		{
				if (!Application.isEditor)
						openFeint.LaunchAchievements ();
		}
}
