/*
 * Shrinks the camera's viewport on screens taller than 480 pixels to a vertically centred band
 * whose height is 1.5 times the screen width.
 */
using System;
using UnityEngine;

[Serializable]
public class AndroidCameraChange : MonoBehaviour
{
    public AndroidCameraChange()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        if (Screen.currentResolution.height > 480)
        {
            // Example: a 720x1280 screen gets a band 1080 high, and the y offset is (1280 - 1080)
            // * 0.5 = 100, leaving equal 100-pixel margins above and below.
            camera.pixelRect = new Rect(0, (Screen.currentResolution.height - Screen.currentResolution.width * 1.5f) * 0.5f, Screen.currentResolution.width, Screen.currentResolution.width * 1.5f);
        }
    }
}
