/*
 * Drives two kinds of menu UI motion: opening company and settings panels, and sliding reward
 * panels toward a fixed target after an M & A result or a shop purchase. A single instance
 * registers itself in Awake, and other scripts reach it through Instance. CompanyInformationUI
 * grows the company tab over several frames and only then hands off to
 * CompanyInformation_NumberCheck. That method closes open lists, counts the menu click toward an
 * interstitial ad and activates the subpanel for the given number; SettingInformation_NumberCheck
 * does the same for settings numbers. Every reward panel moves from MASuccessStartPos to
 * MASuccessTargetPos at a fixed world speed and calls its own Animation_Number setter on arrival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component whose public fields are wired up in the Inspector. Its methods reach
/// MenuManager, DataManager, AdManager, IAPManager, TranslateManager and the other managers only
/// through their static Instance fields, so each of those must be set before a method here runs, or
/// the access throws.
/// </summary>
public class UIAnimationManager : MonoBehaviour
{
    /// <summary>
    /// Inspector heading; the fields under it down to the next heading serve the M &amp; A reward
    /// animations.
    /// </summary>
    [Header("M & A Animation")]
    public GameObject MASuccess;
    public GameObject MASellSuccess;
    public Animation_Number PlusPlayerAsset;
    public float PlusPlayerAssetNumber;
    public Animation_Number PlusFan;
    public float PlusFanNumber;
    public Animation_Number PlusGame;
    public float PlusGameNumber;
    public Animation_Number PlusAsset;
    public float PlusAssetNumber;
    /// <summary>
    /// World position every moving panel heads for. It is read again on each frame, so moving this
    /// transform mid-flight redirects the panel.
    /// </summary>
    public RectTransform MASuccessTargetPos;
    /// <summary>
    /// World position each moving panel, M &amp; A and shop alike, is placed at before it starts to
    /// move.
    /// </summary>
    public RectTransform MASuccessStartPos;
    [Header("Shop Animation")]
    public GameObject IAPSuccess;
    public Animation_Number NoAds;
    public Animation_Number Fab3;
    public Animation_Number Fab5;
    public Animation_Number Fab10;
    public Animation_Number Fab30;
    public Animation_Number Skill_Dev;
    public Animation_Number Skill_Des;
    public Animation_Number Skill_Pm;
    public Animation_Number Skill_Marketer;
    public List<StaffInformation> SpecialStaff;
    public Animation_Number Specialist_All;
    public Animation_Number Specialist_Dev;
    public Animation_Number Specialist_Des;
    public Animation_Number Specialist_Pm;
    public Animation_Number Specialist_Marketer;
    public List<Sprite> PlayerImage = new List<Sprite>();
    public List<Sprite> StaffImage = new List<Sprite>();
    public List<Sprite> CompanyLogo = new List<Sprite>();
    public List<Color32> CompanyBI = new List<Color32>();
    public List<int> PlayerImageCount = new List<int>();
    public List<int> CompanyLogoCount = new List<int>();
    public List<Image> MS_CompanyBI = new List<Image>();
    public List<Text> MS_CompanyName = new List<Text>();

    public List<Text> MS_CompanyMS = new List<Text>();

    public List<RectTransform> Special_TargetPos = new List<RectTransform>();
    public List<RectTransform> Special_StartPos = new List<RectTransform>();

    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last; other scripts call this class
    /// through it.
    /// </summary>
    public static UIAnimationManager Instance;
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Entry point for the company tab. It hides the construction panel and collapses the tab, then
    /// makes the tab visible before the grow animation starts.
    /// </summary>
    public void CompanyInformationUI(int CompanyInformation_Number)
    {
        MenuManager.Instance.Information_ConstructBuilding.SetActive(false);
        // Only x of this start scale carries into the animation; y and z are overwritten by its
        // first step.
        MenuManager.Instance.InformationTab_CompanyRectTransform.transform.localScale = new Vector3(0.19f, 0.00f, 19.00f);
        MenuManager.Instance.InformationTab_Company.SetActive(true);
        // StartCoroutine runs the coroutine up to its first yield immediately, so this start scale
        // is replaced before the frame is drawn.
        StartCoroutine(CompanyInformation_Animation(CompanyInformation_Number));
    }
    /// <summary>
    /// Grows the company tab by 0.09 per frame, then enables the current layout and fills the tab.
    /// The growth is counted in frames, not time, so it finishes faster at higher frame rates.
    /// </summary>
    IEnumerator CompanyInformation_Animation(int CompanyInformation_Number)
    {
        // Stops on the first x above 1. From 0.19 the values run 0.28, 0.37 and so on; float
        // rounding decides whether the step landing near 1.00 ends the loop or one more step to
        // about 1.09 follows, and the tab keeps whichever value ended it.
        while (MenuManager.Instance.InformationTab_CompanyRectTransform.transform.localScale.x <= 1f)
        {
            float NewScale = MenuManager.Instance.InformationTab_CompanyRectTransform.transform.localScale.x+0.09f;
            // The Vector2 converts to a Vector3 with z set to 0, so the tab scales uniformly in x
            // and y.
            MenuManager.Instance.InformationTab_CompanyRectTransform.transform.localScale = new Vector2(NewScale, NewScale);
            yield return null;
        }
        // The layout holding the subpanels is switched on only after the grow finishes, so the
        // subpanel does not appear while the tab is still small.
        MenuManager.Instance.Resolution_Current.gameObject.SetActive(true);
        CompanyInformation_NumberCheck(CompanyInformation_Number);

    }
    /// <summary>
    /// Runs the steps shared by every company subpanel, then activates the one for
    /// CompanyInformation_Number. Numbers 1 to 10 each have a branch; any other number runs only
    /// the shared steps.
    /// </summary>
    public void CompanyInformation_NumberCheck(int CompanyInformation_Number)
    {
        // An open list closes as its own button closes it, its bars going back to the pool; any
        // ButtonEvent runs that close.
        if (MenuManager.Instance.OnDevelopingNumber == 1)
        {
            MenuManager.Instance.Help.ButtonEvent_OnDevelopingOpenClose();
        }
        if(MenuManager.Instance.OnEducatingNumber == 1)
        {
            MenuManager.Instance.Help.ButtonEvent_OnEducatingOpenClose();
        }

        // Hidden here as well as in CompanyInformationUI, so calling this method directly also
        // clears the construction panel.
        MenuManager.Instance.Information_ConstructBuilding.SetActive(false);
        // Counts this menu open toward the interstitial threshold unless DataManager.isNew is set;
        // the counter is not reset anywhere in this class.
        if (!DataManager.Instance.isNew)
        {
            AdManager.Instance.LetMeShowyou += 1;
        }
        DataManager.Instance.MenuButtonClickEvent();
        // An interstitial shows only when all four conditions hold: no ad-free purchase, the
        // counter strictly above the threshold, an ad ready and no ad search in progress. For
        // example, with a threshold of 3 the counter must reach 4.
        if (!IAPManager.Instance.isNoAdUser && AdManager.Instance.LetMeShowyou > AdManager.Instance.LetmeShowyou_Interstitial && AdManager.Instance.isISReady && !AdManager.Instance.isFindingIS)
        {
            AdManager.Instance.ShowInterstitial();
        }
        TranslateManager.Instance.CompanyTab(CompanyInformation_Number);
        // Stored one lower than the tab number: tab 1 stores 0 and tab 7 stores 6.
        MenuManager.Instance.Help.AlarmNumber = CompanyInformation_Number - 1;

        if (CompanyInformation_Number == 1)
        {
            MenuManager.Instance.Resolution_Current.Profile.SetActive(true);
        }
        if (CompanyInformation_Number == 2)
        {
            MenuManager.Instance.Resolution_Current.Value.SetActive(true);
        }
        if (CompanyInformation_Number == 3)
        {
            MenuManager.Instance.Resolution_Current.Asset.SetActive(true);
        }
        if (CompanyInformation_Number == 4)
        {
            MenuManager.Instance.Resolution_Current.MarketShare.SetActive(true);
        }
        if (CompanyInformation_Number == 5)
        {
            MenuManager.Instance.Resolution_Current.MA.SetActive(true);
            // The M & A subpanel calls MA_LocalMarket on its viewport each time it is opened.
            MenuManager.Instance.MA_LocalViewportManager.MA_LocalMarket();
        }

        if (CompanyInformation_Number == 6)
        {
            MenuManager.Instance.Resolution_Current.NewProject.SetActive(true);
        }

        if (CompanyInformation_Number == 7)
        {
            // The staff subpanel rebuilds its list on every open. Existing bars go back to the
            // pool first, then one bar is drawn per staff member.
            TranslateManager.Instance.Staff_Number();

            for (int i = 0; i < MenuManager.Instance.StaffViewportManager.UIObject.Count; i++)
            {
                // Halts any coroutine the bar is still running before it goes back to the pool, so
                // none carries on into the bar's next use.
                MenuManager.Instance.StaffViewportManager.UIObject[i].StopAllCoroutines();
                // Uses the same "StaffUI" pool key the rebuild loop below pops from, so bars cycle
                // between this list and one pool.
                ObjectPool.Instance.PushToPool("StaffUI", MenuManager.Instance.StaffViewportManager.UIObject[i].gameObject);
            }

            // Cleared only after the loop, because the loop indexes into this list. The bars now
            // belong to the pool, and leaving them listed would push them again on the next open.
            MenuManager.Instance.StaffViewportManager.UIObject.Clear();


            MenuManager.Instance.Resolution_Current.Staff.SetActive(true);
            // One bar per CompanyStaff entry, in list order. With an empty staff list, the
            // subpanel shows with no bars.
            for (int i = 0; i < GroupManager.Instance.Player.MyCompany.CompanyStaff.Count; i++)
            {
                var StaffBar = ObjectPool.Instance.PopFromPool("StaffUI");
                // Passing false keeps the bar's local position, rotation and scale instead of
                // preserving its world placement under the new parent.
                StaffBar.transform.SetParent(MenuManager.Instance.StaffParent, false);
                MenuManager.Instance.StaffViewportManager.UIObject.Add(StaffBar.GetComponent<UIObjectBar>());
                // Scale is reset after reparenting; the two-argument Vector3 constructor leaves z
                // at 0.
                StaffBar.transform.localScale = new Vector3(1f, 1f);
                StaffBar.SetActive(true);
                // Each bar receives its own staff entry before Information_Staff(true) is called
                // on it.
                StaffBar.GetComponent<UIObjectBar>().Staff = GroupManager.Instance.Player.MyCompany.CompanyStaff[i];

                StaffBar.GetComponent<UIObjectBar>().Information_Staff(true);
            }

        }
        if (CompanyInformation_Number == 8)
        {
            MenuManager.Instance.Resolution_Current.Game.SetActive(true);
            // Like the M & A branch, the game and rank branches call their viewport's refresh
            // method each time the subpanel opens.
            MenuManager.Instance.GameViewportManager.Game_MyGameRank();
        }

        if (CompanyInformation_Number == 9)
        {
            MenuManager.Instance.Resolution_Current.Rank.SetActive(true);
            MenuManager.Instance.Rank_DownloadViewportManager.Rank_Download();
        }
        if (CompanyInformation_Number == 10)
        {
            MenuManager.Instance.Resolution_Current.User.SetActive(true);
        }
    }

    /// <summary>
    /// Settings counterpart of CompanyInformation_NumberCheck, with the same list closing,
    /// construction-panel hiding and ad check. It differs in three ways: it shows
    /// InformationTab_Setting without a grow animation, it does not set AlarmNumber, and it handles
    /// only 11, 12 and 14. For 13 or any other number, only the settings tab shows.
    /// </summary>
    public void SettingInformation_NumberCheck(int Setting_Number)
    {
        if (MenuManager.Instance.OnDevelopingNumber == 1)
        {
            MenuManager.Instance.Help.ButtonEvent_OnDevelopingOpenClose();
        }

        if (MenuManager.Instance.OnEducatingNumber == 1)
        {
            MenuManager.Instance.Help.ButtonEvent_OnEducatingOpenClose();
        }

        MenuManager.Instance.Information_ConstructBuilding.SetActive(false);
        if (!DataManager.Instance.isNew)
        {
            AdManager.Instance.LetMeShowyou += 1;
            // Logs the interstitial threshold, not the counter, each time the counter rises.
            Debug.Log(AdManager.Instance.LetmeShowyou_Interstitial);
        }
        DataManager.Instance.MenuButtonClickEvent();
        if (!IAPManager.Instance.isNoAdUser && AdManager.Instance.LetMeShowyou > AdManager.Instance.LetmeShowyou_Interstitial && AdManager.Instance.isISReady && !AdManager.Instance.isFindingIS)
        {
            AdManager.Instance.ShowInterstitial();
        }
        // The settings tab is activated only after the ad check has run.
        MenuManager.Instance.InformationTab_Setting.SetActive(true);
        TranslateManager.Instance.CompanyTab(Setting_Number);
        if (Setting_Number == 11)
        {
            MenuManager.Instance.ShopCheck(0);
            MenuManager.Instance.Resolution_Current.Shop.SetActive(true);
        }
        if (Setting_Number == 12)
        {
            MenuManager.Instance.Resolution_Current.Goal.SetActive(true);
            AcheivementManager.Instance.CurrentGoalStatus(0);
        }

        if (Setting_Number == 14)
        {
            MenuManager.Instance.Resolution_Current.Setting.SetActive(true);
        }
    }
    /// <summary>
    /// Starts the M &amp; A success sequence: shows MASuccess, resets the fan panel with
    /// SetDefault, then moves it. Only the fan panel is started here.
    /// </summary>
    public void MA_Animation()
    {
        MASuccess.SetActive(true);
        PlusFan.SetDefault();
        // Started by name, so StopCoroutine with the same string can cancel it.
        StartCoroutine("PlusFanMovingPanel");
    }
    /// <summary>
    /// Places the fan panel at MASuccessStartPos and moves it toward MASuccessTargetPos at 10 world
    /// units per second, then calls SetPlusFan.
    /// </summary>
    IEnumerator PlusFanMovingPanel()
    {
        PlusFan.gameObject.transform.position = MASuccessStartPos.position;
        PlusFan.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - PlusFan.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            // The step is 10 × deltaTime, about 0.167 units at 60 frames per second, so 5 units of
            // travel take about 30 frames. Once the remaining distance is no more than one step,
            // the panel lands exactly on the target and the loop ends. If start and target
            // coincide, the distance is 0 and the loop ends on the first frame.
            if (Distance > 10 * Time.deltaTime)
            {
                // With Time.timeScale at 0, deltaTime is 0, so the step is zero and the panel
                // waits in place until time runs again.
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                // Moving by the remaining distance instead of a full step keeps the panel from
                // overshooting the target.
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            PlusFan.gameObject.transform.position += MoveDir;
            yield return null;
        }
        // The loop yields after the final move, so SetPlusFan runs on the frame after the panel
        // lands.
        PlusFan.SetPlusFan();
    }
    /// <summary>
    /// Same start, speed and landing rules as PlusFanMovingPanel, applied to the game panel and
    /// ending in SetPlusGame.
    /// </summary>
    IEnumerator PlusGameMovingPanel()
    {
        PlusGame.gameObject.transform.position = MASuccessStartPos.position;
        PlusGame.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - PlusGame.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;                     
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            PlusGame.gameObject.transform.position += MoveDir;
            yield return null;
        }
        PlusGame.SetPlusGame();
    }

    /// <summary>
    /// Same movement again for the asset panel, ending in SetPlusAsset once it lands.
    /// </summary>
    IEnumerator PlusAssetMovingPanel()
    {
        PlusAsset.gameObject.transform.position = MASuccessStartPos.position;
        PlusAsset.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - PlusAsset.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            PlusAsset.gameObject.transform.position += MoveDir;
            yield return null;
        }
        PlusAsset.SetPlusAsset();
    }

    /// <summary>
    /// Sale counterpart of MA_Animation: shows MASellSuccess, resets PlusPlayerAsset with
    /// SetDefault, then runs the same move between the same two anchors.
    /// </summary>
    public void MA_SellAnimation()
    {
        MASellSuccess.SetActive(true);
        PlusPlayerAsset.SetDefault();
        StartCoroutine("PlusPlayerAssetMovingPanel");
    }
    /// <summary>
    /// Ends in SetPlusPlayerAsset one frame after the panel reaches the target.
    /// </summary>
    IEnumerator PlusPlayerAssetMovingPanel()
    {
        PlusPlayerAsset.gameObject.transform.position = MASuccessStartPos.position;
        PlusPlayerAsset.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - PlusPlayerAsset.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            PlusPlayerAsset.gameObject.transform.position += MoveDir;
            yield return null;
        }
        PlusPlayerAsset.SetPlusPlayerAsset();
    }
    /// <summary>
    /// Shop success flow: IAPSuccess is shown, and the NoAds panel slides along the same path as
    /// the M &amp; A panels. Unlike MA_Animation, no SetDefault call precedes the move.
    /// </summary>
    public void IAP_NoAdsAnimation()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAPNoAdsMovingPanel");
    }
    /// <summary>
    /// Same step rule as PlusFanMovingPanel: 10 units per second, landing exactly on the target
    /// when within one step, then SetNoAds.
    /// </summary>
    IEnumerator IAPNoAdsMovingPanel()
    {
        NoAds.gameObject.transform.position = MASuccessStartPos.position;
        NoAds.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - NoAds.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            NoAds.gameObject.transform.position += MoveDir;
            yield return null;
        }
        NoAds.SetNoAds();
    }
    /// <summary>
    /// Each IAP_ method below repeats this pattern with its own panel, coroutine name and setter.
    /// The name string must match the coroutine method exactly, or the coroutine does not start.
    /// </summary>
    public void IAP_Fab3()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAPFab3MovingPanel");
    }
    /// <summary>
    /// Moves the Fab3 panel and calls Set_Fab3 after landing.
    /// </summary>
    IEnumerator IAPFab3MovingPanel()
    {
        Fab3.gameObject.transform.position = MASuccessStartPos.position;
        Fab3.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Fab3.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Fab3.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Fab3.Set_Fab3();
    }

    public void IAP_Fab5()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAPFab5MovingPanel");
    }
    /// <summary>
    /// Moves the Fab5 panel and calls Set_Fab5 after landing.
    /// </summary>
    IEnumerator IAPFab5MovingPanel()
    {
        Fab5.gameObject.transform.position = MASuccessStartPos.position;
        Fab5.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Fab5.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Fab5.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Fab5.Set_Fab5();
    }

    public void IAP_Fab10()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAPFab10MovingPanel");
    }
    /// <summary>
    /// Moves the Fab10 panel and calls Set_Fab10 after landing.
    /// </summary>
    IEnumerator IAPFab10MovingPanel()
    {
        Fab10.gameObject.transform.position = MASuccessStartPos.position;
        Fab10.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Fab10.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Fab10.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Fab10.Set_Fab10();
    }
    public void IAP_Fab30()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAPFab30MovingPanel");
    }
    /// <summary>
    /// Moves the Fab30 panel and calls Set_Fab30 after landing.
    /// </summary>
    IEnumerator IAPFab30MovingPanel()
    {
        Fab30.gameObject.transform.position = MASuccessStartPos.position;
        Fab30.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Fab30.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Fab30.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Fab30.Set_Fab30();
    }

    /// <summary>
    /// The four Skill_ methods follow the same move; each coroutine ends with the setter for its
    /// own panel, here Set_SkillDev.
    /// </summary>
    public void IAP_SkillDev()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SkillDevMovingPanel");
    }
    IEnumerator IAP_SkillDevMovingPanel()
    {
        Skill_Dev.gameObject.transform.position = MASuccessStartPos.position;
        Skill_Dev.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Skill_Dev.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Skill_Dev.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Skill_Dev.Set_SkillDev();
    }
    public void IAP_SkillDes()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SkillDesMovingPanel");
    }
    IEnumerator IAP_SkillDesMovingPanel()
    {
        Skill_Des.gameObject.transform.position = MASuccessStartPos.position;
        Skill_Des.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Skill_Des.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Skill_Des.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Skill_Des.Set_SkillDes();
    }
    public void IAP_SkillPm()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SkillPmMovingPanel");
    }
    IEnumerator IAP_SkillPmMovingPanel()
    {
        Skill_Pm.gameObject.transform.position = MASuccessStartPos.position;
        Skill_Pm.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Skill_Pm.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Skill_Pm.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Skill_Pm.Set_SkillPm();
    }

    public void IAP_SkillMarketer()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SkillMarketerMovingPanel");
    }
    IEnumerator IAP_SkillMarketerMovingPanel()
    {
        Skill_Marketer.gameObject.transform.position = MASuccessStartPos.position;
        Skill_Marketer.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Skill_Marketer.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Skill_Marketer.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Skill_Marketer.Set_SkillMarketer();
    }


    /// <summary>
    /// The five Specialist_ methods repeat the pattern again, starting with Specialist_All and
    /// Set_SpecialAll.
    /// </summary>
    public void IAP_SpecialistAll()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SpecialistAllMovingPanel");
    }
    IEnumerator IAP_SpecialistAllMovingPanel()
    {
        Specialist_All.gameObject.transform.position = MASuccessStartPos.position;
        Specialist_All.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Specialist_All.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Specialist_All.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Specialist_All.Set_SpecialAll();
    }
    public void IAP_SpecialistDev()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SpecialistDevMovingPanel");
    }
    IEnumerator IAP_SpecialistDevMovingPanel()
    {
        Specialist_Dev.gameObject.transform.position = MASuccessStartPos.position;
        Specialist_Dev.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Specialist_Dev.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Specialist_Dev.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Specialist_Dev.Set_SpecialDev();
    }
    public void IAP_SpecialistDes()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SpecialistDesMovingPanel");
    }
    IEnumerator IAP_SpecialistDesMovingPanel()
    {
        Specialist_Des.gameObject.transform.position = MASuccessStartPos.position;
        Specialist_Des.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Specialist_Des.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Specialist_Des.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Specialist_Des.Set_SpecialDes();
    }
    public void IAP_SpecialistPm()
    {
        IAPSuccess.SetActive(true);
        // This string spells PM in capitals to match the coroutine declared below; renaming either
        // side alone would stop the coroutine from starting.
        StartCoroutine("IAP_SpecialistPMMovingPanel");
    }
    IEnumerator IAP_SpecialistPMMovingPanel()
    {
        Specialist_Pm.gameObject.transform.position = MASuccessStartPos.position;
        Specialist_Pm.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Specialist_Pm.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Specialist_Pm.gameObject.transform.position += MoveDir;
            yield return null;
        }
        Specialist_Pm.Set_SpecialPm();
    }

    public void IAP_SpecialistMarketer()
    {
        IAPSuccess.SetActive(true);
        StartCoroutine("IAP_SpecialistMarketerMovingPanel");
    }
    IEnumerator IAP_SpecialistMarketerMovingPanel()
    {
        Specialist_Marketer.gameObject.transform.position = MASuccessStartPos.position;
        Specialist_Marketer.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = MASuccessTargetPos.transform.position - Specialist_Marketer.gameObject.transform.position;
            Vector3 MoveDir = Dir.normalized;
            float Distance = Dir.magnitude;
            if (Distance > 10 * Time.deltaTime)
            {
                MoveDir = MoveDir * 10 * Time.deltaTime;
            }
            else
            {
                MoveDir = MoveDir * Distance;
                IsMoving = false;
            }
            Specialist_Marketer.gameObject.transform.position += MoveDir;
            yield return null;
        }
        // As in every moving panel here, the setter runs one frame after the panel lands on
        // MASuccessTargetPos.
        Specialist_Marketer.Set_SpecialMarketer();
    }

}
