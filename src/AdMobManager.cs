/*
 * Creates the banner and the interstitial once, when the persistent instance wakes; DateManager
 * shows and hides them. A second copy removes itself.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour
{
    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    static AdMobManager _instance;

    //広告ID
    string _bannerId = "ca-app-pub-PLACEHOLDER/BANNER_ID_PLACEHOLDER";
    string _interstitialId = "ca-app-pub-PLACEHOLDER/INTERSTITIAL_ID_PLACEHOLDER";

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this);
            return;
        }
        _instance = this;

        DontDestroyOnLoad(gameObject);

        bannerView = new BannerView(_bannerId, AdSize.Banner, AdPosition.Bottom);
        interstitial = new InterstitialAd(_interstitialId);
    }
}
