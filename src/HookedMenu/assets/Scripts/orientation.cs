/*
 * On every physics step, switches the screen to LandscapeLeft or LandscapeRight to match the
 * device; any other device orientation leaves the screen unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class orientation : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}
	
	public virtual void Main()
	{
		
	}
}
