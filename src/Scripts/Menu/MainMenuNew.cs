using UnityEngine;

[System.Serializable]
public class MainMenuNew : MonoBehaviour
{
	// Use this for initialization
	public void Start ()
	{
		
		#if UNITY_IPHONE
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		#endif
		Time.timeScale = 1.5f;
	}
}
