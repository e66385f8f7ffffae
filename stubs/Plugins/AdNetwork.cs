// Stand-in for the ad network SDK: loads a rewarded video, an interstitial and a banner, shows them by printing what a device would show, and tells its listener when a video was watched.
using System;
using UnityEngine;

public interface IAdNetworkListener
{
    void OnRewardedVideoWatched();
}

public static class AdNetwork
{
    // Game time a rewarded video or an interstitial takes to load; the next one starts loading as soon as one is shown.
    private const float LoadSeconds = 10f;

    private static IAdNetworkListener listener;
    private static float rewardedVideoLoadedAt;
    private static float interstitialLoadedAt;

    public static bool BannerShowing { get; private set; }

    public static bool IsRewardedVideoReady { get { return Time.time >= rewardedVideoLoadedAt; } }
    public static bool IsInterstitialReady { get { return Time.time >= interstitialLoadedAt; } }

    public static void Init(IAdNetworkListener adListener)
    {
        listener = adListener;
        rewardedVideoLoadedAt = Time.time + LoadSeconds;
        interstitialLoadedAt = Time.time + LoadSeconds;
        BannerShowing = false;
    }

    public static void ShowRewardedVideo()
    {
        if (!IsRewardedVideoReady)
        {
            Console.WriteLine("[Ad] no rewarded video loaded");
            return;
        }
        Console.WriteLine("[Ad] rewarded video plays to the end");
        rewardedVideoLoadedAt = Time.time + LoadSeconds;
        listener.OnRewardedVideoWatched();
    }

    public static void ShowInterstitial()
    {
        if (!IsInterstitialReady)
        {
            Console.WriteLine("[Ad] no interstitial loaded");
            return;
        }
        Console.WriteLine("[Ad] interstitial fills the screen, then closes");
        interstitialLoadedAt = Time.time + LoadSeconds;
    }

    public static void ShowBanner()
    {
        if (BannerShowing)
            return;
        BannerShowing = true;
        Console.WriteLine("[Ad] banner shows at the bottom of the screen");
    }
}
