using UnityEngine;

/// <summary>
/// Holds the PlayerPrefs key of the remove-ads purchase and hides the banner through the ad SDK.
/// </summary>
public class AdsController : MonoBehaviour
{
    public static AdsController instance;

    public string hasPurchasedRemoveAds = "hasPurchasedRemoveAds";

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void HideBanner()
    {
        SDKManager.Instance.HideBanner();
    }
}
