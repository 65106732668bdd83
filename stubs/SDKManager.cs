// Stand-in for the ad SDK that the scripts call: ads are on and a video is always ready; showing
// or hiding an ad only writes a line and keeps whether the banner is shown.
using UnityEngine;

public class SDKManager
{
    public static readonly SDKManager Instance = new SDKManager();

    public bool IsAdOpen => true;

    public bool BannerShown { get; internal set; }

    public bool IsVideoFlag() => true;

    public void ShowBanner(string id)
    {
        BannerShown = true;
        Debug.Log("[ad] banner " + id + " shown");
    }

    public void ShowInters() => Debug.Log("[ad] interstitial shown");

    public void HideBanner()
    {
        BannerShown = false;
        Debug.Log("[ad] banner hidden");
    }
}
