/*
 * Opens an App Store page when the button is released; a press only writes a debug log line.
 */
using UnityEngine;

[System.Serializable]
public class menu_appstore : MonoBehaviour
{
	
	
	public virtual void OnMouseUp()
	{	
		Application.OpenURL("http://phobos.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=000000000");
	}
	
	public virtual void OnTouchHold()
	{
	}
	
	public virtual void OnMouseDown(){
		Debug.Log("Appstore touched");
	}
}
