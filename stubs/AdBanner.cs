// Stand-in for the ad service's banner (an ad network's plug-in that cannot be had): the
// MonoBehaviour on Audio_init that receives ShowAds and HideAds and records whether the banner
// is shown. No ads are fetched or drawn.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
    public bool shown;

    void ShowAds() { shown = true; }
    void HideAds() { shown = false; }
}
