// Declarations standing in for the Google Mobile Ads plugin: no registry serves it and nothing in
// the game calls it, so these are only the types that src/GoogleMobileAds names, with no members.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs
    {
    }

    public class CustomNativeEventArgs
    {
    }
}
