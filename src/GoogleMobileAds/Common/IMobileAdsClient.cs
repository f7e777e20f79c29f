/*
 * Declares how to initialize ads with an app ID and how to set the app's volume or mute it.
 */
namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
}
