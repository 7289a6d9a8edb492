/*
 * Reports achievements and scores by messages to components on this GameObject, keeping a
 * PlayerPrefs flag per achievement index that stays 1 until ReportedSuccessfully sets it to 0.
 * handleAchievement sets the flag and reports at once. Start arms retries when flags survive from
 * an earlier run, and Update then, each time retry_time passes, sends IsReportedSuccessfully for
 * every still-flagged id.
 */
using UnityEngine;

public class Achievement_submitter : MonoBehaviour {
	private const string a_add = "unreported_"; //key prefix of unreported achievements
	private bool resend;
	private int[] aIdList; //all achievements id
	float retry_time=30f;
	float retry_time_add=500f;
	void InitAchievementIdList() {
		aIdList = new int[19]; 
		aIdList[0]=1415742;
		aIdList[1]=1415752;
		aIdList[2]=1415762;
		aIdList[3]=1415772;
		aIdList[4]=1415782;
		aIdList[5]=1415792;
		aIdList[6]=1415802;
		aIdList[7]=1415812;
		aIdList[8]=1415822;
		aIdList[9]=1415832;
		aIdList[10]=1415842;
		aIdList[11]=1415852;
		aIdList[12]=1415862;
		aIdList[13]=1415872;
		aIdList[14]=1415882;
		aIdList[15]=1415892;
		aIdList[16]=1415902;
		aIdList[17]=1415922;
		aIdList[18]=1415932;

	}
	//sending data to GK
	void handleAchievement(int a_id) {
		// Callers pass a 1-based number, so it must be 1 to 19; e.g. 19 becomes index 18, stored
		// under "unreported_18" and reported as aIdList[18].
		a_id--; //indexes fix
		PlayerPrefs.SetInt(a_add+a_id.ToString(),1);
		gameObject.SendMessage("ReportAchievement", aIdList[a_id]);
		resend=true;
		retry_time=Time.time+retry_time_add;
	}
	void handleLeaderboard(long score){
		gameObject.SendMessage("ReportScore", System.Convert.ToInt32(score));
	}
	// if not all achievements unlocked in game were unlocked in GK
	bool doWeNeedToResend() {
		for (int i=0; i<aIdList.Length; i++) {
			if (PlayerPrefs.HasKey(a_add+i.ToString()) && PlayerPrefs.GetInt(a_add+i.ToString())==1) {
				return true;
			}
		}
		return false;
	}
	
	public void ReportedSuccessfully(int id) {
		// An id missing from aIdList gives -1, so the key checked is "unreported_-1".
		id = System.Array.IndexOf(aIdList, id); //OpenFeint id to index
		if (PlayerPrefs.HasKey(a_add+id.ToString())) {
			PlayerPrefs.SetInt(a_add+id.ToString(),0);
		}
	}
	void checkNotSended() {
		for (int i=0; i<aIdList.Length; i++) {
			if (PlayerPrefs.HasKey(a_add+i.ToString()) && PlayerPrefs.GetInt(a_add+i.ToString())==1) {
				//send a_id
				gameObject.SendMessage("IsReportedSuccessfully",aIdList[i]);
			}
		}
	}
	void Start () {
		InitAchievementIdList();
		if (doWeNeedToResend()) {
			resend=true;
		}
	}
	

	void Update () {
		if (resend && retry_time<Time.time) {
			retry_time=Time.time+retry_time_add;
			checkNotSended();
		}
	}
}
