/*
 * Stands in for the Google Mobile Ads SDK: the banner and the interstitial only print a device
 * line; the in-app purchase types are the ones the game's purchase wrapper implements. Nothing is
 * shown, loaded or granted.
 */
namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void Show()
        {
            UnityEngine.Engine.Out("[ad] banner show");
        }

        public void Hide()
        {
            UnityEngine.Engine.Out("[ad] banner hide");
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void Show()
        {
            UnityEngine.Engine.Out("[ad] interstitial show");
        }
    }

    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    public enum PurchaseResolutionType { Canceled, Failure, Invalid, Success }
}
