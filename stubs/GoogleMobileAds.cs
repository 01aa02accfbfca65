// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), not the SDK: it reaches no ad network
// and serves no ad. A banner's LoadAd is only counted, and the host says that one was requested.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public static int requested;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => requested++;
    }
}
