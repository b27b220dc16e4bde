// Stand-in for the Google Mobile Ads plug-in: no network and no real ad; a banner only records the
// state it was asked for.
namespace GoogleMobileAds.Api
{
    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        Bottom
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
        // The banner made last, so the host can see it.
        public static BannerView last { get; private set; }

        public readonly AdPosition position;
        public string state = "created";

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
            last = this;
        }

        public void LoadAd(AdRequest request) => state = "loaded";

        public void Show() => state = "shown";

        public void Hide() => state = "hidden";

        public void Destroy() => state = "destroyed";
    }
}
