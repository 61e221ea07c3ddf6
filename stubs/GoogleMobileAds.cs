// Plain stand-in for the Google Mobile Ads plugin (the ad service): only what AdmobManager calls. A rewarded video
// that was requested counts as loaded while the device is online.
using UnityEngine;

namespace GoogleMobileAds.Api {
    public class AdRequest {
        public class Builder {
            public AdRequest Build() {
                return new AdRequest();
            }
        }
    }

    public class RewardBasedVideoAd {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool requested;

        public void LoadAd(AdRequest request, string adUnitId) {
            requested = true;
        }

        public bool IsLoaded() {
            return requested && Application.internetReachability != NetworkReachability.NotReachable;
        }
    }
}
