/*
 * Connects the game to AdNetwork: Awake registers this object as the network's listener, and the
 * show methods pass requests through to it. Rewarded videos pay out by flag. A reward is waiting
 * when its Ready flag is set, along with any value it needs. OnRewardedVideoWatched pays the first
 * set flag in a fixed order, clears it and logs the matching DataManager event. Two coroutines
 * count the free-review and subsidy timers down each frame and slide their panel in when they
 * reach zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour, IAdNetworkListener
{
    // Read off the network: a shown video or interstitial is followed at once by the next one loading.
    public bool isRVReady { get { return AdNetwork.IsRewardedVideoReady; } }
    public bool isISReady { get { return AdNetwork.IsInterstitialReady; } }
    /// <summary>
    /// The inverse of isISReady.
    /// </summary>
    public bool isFindingIS { get { return !AdNetwork.IsInterstitialReady; } }

    [Header("Interstitial")]
    public int LetMeShowyou;
    public int LetmeShowyou_Interstitial;

    [Header("Free review / subsidy")]
    public Ad_RewardedTrigger FreeReview;
    public bool FreeReviewEffectReady;
    /// <summary>
    /// Once true, later free-review rewards still pick a game and run its marketing but add no
    /// subscribers; nothing in this class sets it back to false.
    /// </summary>
    public bool FreeReviewEffect_On;
    /// <summary>
    /// Grows by Random.Range(300, 10000), an integer from 300 to 9999, on the first free-review
    /// reward.
    /// </summary>
    public int Subscriber;
    public GameInformation WhichGame;
    /// <summary>
    /// Counted down by FreeReviewCountDown at Time.deltaTime a frame; SubsidyAdTime works the same
    /// way for the subsidy panel.
    /// </summary>
    public float FreeReviewAdTime;
    public float FreeReviewAdTime_Reset;
    public bool SubsidyReady;
    public float SubsidyAdTime;
    public float SubsidyAdTime_Reset;

    [Header("Rewards waiting for a video")]
    public bool UserNameReady;
    /// <summary>
    /// Holds the pending text for both the user-name and the company-name reward.
    /// </summary>
    public string UserNameChanged;
    public bool UserProfileReady;
    public StaffInformation ProfileChanged;
    public int ProfileNumber;
    public bool CompanyNameReady;
    public bool CompanyLogoReady;
    public int LogoNumber;
    public bool BuildingReady;
    public bool GameReady;
    public GameInformation GameNeedCompleted;
    public bool StaffEducationReady;
    public StaffInformation StaffNeedCompleted;
    public bool StaffRetryReady;
    public bool HeadHunterReady;
    public int TheNumberOfShare;

    public static AdManager Instance;

    void Awake()
    {
        Instance = this;
        // Instance is set before Init, so it is already assigned when any callback arrives.
        AdNetwork.Init(this);
    }

    public void ShowRewardedVideo()
    {
        AdNetwork.ShowRewardedVideo();
    }

    // The network calls this when a video was watched to the end: the pending reward is given and its flag cleared.
    public void OnRewardedVideoWatched()
    {
        PlayerInformation player = GroupManager.Instance.Player;

        // An else-if chain: one video pays one reward, and if two flags are set, the one later in
        // this order waits for another video.
        if (UserNameReady)
        {
            UserNameReady = false;
            player.PlayerName = UserNameChanged;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.PlayerNameEvent();
            DataManager.Instance.UserNameChangedEvent();
        }
        else if (CompanyNameReady)
        {
            CompanyNameReady = false;
            player.MyCompany.CompanyName = UserNameChanged;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.CompanyNameEvent();
            DataManager.Instance.CompanyNameChangedEvent();
        }
        else if (UserProfileReady)
        {
            UserProfileReady = false;
            player.Check_PlayerImage(ProfileChanged, ProfileNumber);
            DataManager.Instance.UserProfileChangedEvent();
        }
        else if (CompanyLogoReady)
        {
            CompanyLogoReady = false;
            player.Check_CompanyLogo(LogoNumber);
            DataManager.Instance.CompanyLogoChangedEvent();
        }
        else if (BuildingReady)
        {
            BuildingReady = false;
            // Building, game and training rewards cut the stored time left to 0.01 rather than
            // finishing the work in this method.
            TouchPanel.Instance.Company.NextBuilding_ConstrucTime = 0.01f;
            DataManager.Instance.BuildingEvent();
        }
        else if (GameReady)
        {
            GameReady = false;
            GameNeedCompleted.TimeToDevelpement = 0.01f;
            DataManager.Instance.GameDevelopeEvent();
        }
        else if (StaffEducationReady)
        {
            StaffEducationReady = false;
            StaffNeedCompleted.EducationTime = 0.01f;
            DataManager.Instance.StaffEducationEvent();
        }
        else if (StaffRetryReady)
        {
            StaffRetryReady = false;
            // Zeroing the refresh timer is the same step the head-hunter reward uses to bring the
            // next candidate draw forward.
            GroupManager.Instance.RefreshCandidate_Current = 0f;
            DataManager.Instance.StaffRetryEvent();
        }
        else if (FreeReviewEffectReady)
        {
            FreeReviewEffectReady = false;
            if (!FreeReviewEffect_On)
                Subscriber += Random.Range(300, 10000);
            FreeReviewEffect_On = true;
            // Random.Range with ints excludes the upper bound, so any index from 0 to Count - 1
            // can be picked.
            WhichGame = player.MyCompany.CompanyGame[Random.Range(0, player.MyCompany.CompanyGame.Count)];
            WhichGame.InfluenceMarketing();
            DataManager.Instance.InfluenceMarketingEvent();
        }
        else if (SubsidyReady)
        {
            SubsidyReady = false;
            AcheivementManager.Instance.CelebratePlayer();
            FreeReview.GetSubsidy.SetActive(true);
            FreeReview.Round1.Animation();
            FreeReview.Round2.Animation();
            FreeReview.Round3.Animation();
            FreeReview.ShakeEffect.Shake();
            FreeReview.Subsidy_TimeLapsed = 0.1f;
            DataManager.Instance.SubsidyEvent();
        }
        else if (HeadHunterReady)
        {
            // HeadHunterReady stays set: the next candidate draw reads it for better candidates and clears it.
            GroupManager.Instance.RefreshCandidate_Current = 0f;
            AcheivementManager.Instance.CurrentGoalStatus(9);
            DataManager.Instance.HeadHunterEvent();
        }
    }

    public void ShowInterstitial()
    {
        AdNetwork.ShowInterstitial();
        // Each interstitial is logged through DataManager and restarts the LetMeShowyou count from
        // 0.
        DataManager.Instance.Interstitial();
        LetMeShowyou = 0;
    }

    public void ShowBanner()
    {
        AdNetwork.ShowBanner();
    }

    // One countdown each at a time: a call restarts it from the time left; at 0 the panel slides in unless it is already in.
    public void CountDown_FreeReview()
    {
        // StopCoroutine by name stops only coroutines started by that same name, which is why both
        // calls use the string form.
        StopCoroutine("FreeReviewCountDown");
        StartCoroutine("FreeReviewCountDown");
    }

    IEnumerator FreeReviewCountDown()
    {
        // Time.deltaTime is scaled time, so the countdown halts while Time.timeScale is 0; a timer
        // already at or below 0 goes straight to the check. 30 s at 60 frames a second takes about
        // 1800 frames.
        while (FreeReviewAdTime > 0)
        {
            FreeReviewAdTime -= Time.deltaTime;
            yield return null;
        }
        // If the panel is already in when the timer ends, nothing happens and the coroutine ends
        // without waiting for the panel to leave.
        if (!FreeReview.isFreeReviewOn)
            FreeReview.FreeReviewMovingCoroutine();
    }

    public void CountDown_Subsidy()
    {
        StopCoroutine("SubsidyCountDown");
        StartCoroutine("SubsidyCountDown");
    }

    IEnumerator SubsidyCountDown()
    {
        // Same loop as the free review, reading SubsidyAdTime and the panel's isSubsidyOn.
        while (SubsidyAdTime > 0)
        {
            SubsidyAdTime -= Time.deltaTime;
            yield return null;
        }
        if (!FreeReview.isSubsidyOn)
            FreeReview.SubsidyMovingCoroutine();
    }
}
