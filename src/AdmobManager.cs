/*
 * Loads a rewarded video from the ad service as soon as it wakes and answers whether one is ready
 * to show. Awake stores the static instance and keeps the object across scene loads, and
 * RequestRewardBasedVideo can be called again to load another.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour {
    public static AdmobManager instance;
    // Google's sample rewarded video unit.
    public string rewardVideoAdUnitId = "ca-app-pub-3940256099942544/5224354917";
    private RewardBasedVideoAd rewardBasedVideo;

    // Created once by SingletonPersistanceClass and kept across scenes.
    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardBasedVideo();
    }

    public void RequestRewardBasedVideo() {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, rewardVideoAdUnitId);
    }

    public bool IsRewardVideoAdLoaded() {
        return rewardBasedVideo.IsLoaded();
    }
}
