/*
 * Keeps one persistent ad controller that loads an interstitial and a rewarded video through
 * Google Mobile Ads, choosing test or live unit ids from GameMenu.Instance.testMode. Awake keeps a
 * single instance across scene loads, and Start initializes the SDK, loads both ads and hooks the
 * rewarded-video events. After each interstitial closes it is destroyed and replaced with a
 * freshly loaded one. The rewarded video is reloaded after it closes, or when a show is requested
 * before it has loaded. A granted reward is passed on to the stars menu.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsControl : MonoBehaviour {

    private static AdsControl _instance;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    protected AdsControl()
    {
    }

    public static AdsControl Instance { get { return _instance; } }

    void Awake()
    {
        // Any second copy, such as one created when the scene holding it is loaded again, destroys
        // itself so _instance keeps pointing at the first.
        if (FindObjectsOfType(typeof(AdsControl)).Length > 1)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        MobileAds.Initialize("ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX");
        MakeNewAdmobAd();

        // The request must run before the event hookups because it is what assigns
        // rewardBasedVideo. The handlers are attached once here, not in RequestRewardBasedVideo.
        RequestRewardBasedVideo();
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        MakeNewAdmobAd();
    }

    void MakeNewAdmobAd()
    {
        if (GameMenu.Instance.testMode) {
            interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
        } else {
            interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
        }

        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleAdClosed;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public void showAds()
    {
        Debug.Log("showAds");
        interstitial.Show();
    }


    private void RequestRewardBasedVideo()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        if (GameMenu.Instance.testMode) {
            rewardBasedVideo.LoadAd(request, "ca-app-pub-3940256099942544/5224354917");
        } else {
            rewardBasedVideo.LoadAd(request, "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY");
        }
    }

    public bool isRewardedAdLoaded()
    {
        return rewardBasedVideo.IsLoaded();
    }

    public void showRewardedAd()
    {
        if (isRewardedAdLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            // When nothing is loaded yet this call only starts a load, so the player has to press
            // again to see the ad.
            RequestRewardBasedVideo();
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GameMenu.Instance.starsMenu.RewardStars();
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }

}
