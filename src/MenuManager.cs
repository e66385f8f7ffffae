/*
 * Holds the scene's UI references in one singleton that other managers reach through
 * MenuManager.Instance, such as the parents and viewport managers MarketManager fills. Its own
 * logic is three small routines: the shop shows one ShopScroll page and, while the settings tab
 * stays open, swaps in a random greeting about every four seconds; the free-cash panel fades and
 * hides itself; and the first reviewer animation is started once. isGreeting and isReviewing stop
 * the shop loop and the reviewer from being started twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    [Header("UI Top Menu")]
    public GameObject Profile;
    public GameObject MarketShare;
    public GameObject CorporateValue;
    public GameObject Asset;
    public GameObject Game;
    public GameObject User;
    public Image Warning;
    public Text WarningTime;

    [Header("UI Middle Menu")]
    public GameObject Setting;
    public GameObject FreeCash;
    public GameObject Camera;
    public GameObject Photo;
    public GameObject Hashtag;
    public GameObject StarAnimation;

    public GameObject DevelopementList;
    public GameObject DevelopementActive;
    public GameObject EducationList;
    public GameObject EducationActive;
    public GameObject InformationTab_Company;
    public GameObject ActiveCheck_GameTab;
    public GameObject InformationTab_Setting;
    public GameObject Information_ConstructBuilding;
    public RectTransform InformationTab_CompanyRectTransform;
    public GameObject TutorialProgressBar;

    public int OnDevelopingNumber;
    public GameObject OnDevelopingList;

    public int OnEducatingNumber;
    public GameObject OnEducatingList;

    public ScreenSize Resolution_Current;
    public ScreenSize Resolution_Current_Setting;
    public RectTransform Resolution9_195;
    public RectTransform Resolution3_4;

    [Header("UI Company Menu")]
    public GameObject StockInformation;
    public ButtonEvent Help;

    #region Prefab parents
    public Transform ObjectParent;
    public Transform MA_LocalParent;
    public Transform MA_GlobalParent;
    public Transform StaffParent;
    public Transform RecruitParent;
    public Transform ProjectParent;
    public Transform OnDevelopingParent;
    public Transform OnEducatingParent;
    /// <summary>
    /// MarketManager parents its pie-chart slices here.
    /// </summary>
    public Transform MarketShareParent;
    public Transform GameParent;
    public Transform Rank_DownloadParent;
    public Transform Rank_RevenueParent;
    public Transform ReviewerParent;
    public List<Animation_Reviewer> Reviewer = new List<Animation_Reviewer>();
    #endregion

    #region Viewport Manager
    public ViewportManager MA_LocalViewportManager;
    public ViewportManager MA_GlobalViewportManager;
    public ViewportManager StaffViewportManager;
    public ViewportManager StaffRecruitViewportManager;
    public ViewportManager ProjectViewportManager;
    public ViewportManager OnDevelopingManager;
    public ViewportManager OnEducatingManager;
    /// <summary>
    /// Its Company_PieGraph list holds the slices MarketManager draws and hands back to the pool on
    /// each refresh.
    /// </summary>
    public ViewportManager MarketShareViewportManager;
    public ViewportManager GameViewportManager;
    public ViewportManager Rank_DownloadViewportManager;
    public ViewportManager Rank_RevenueViewportManager;
    #endregion

    [Header("UI Game Menu")]
    public bool isReviewing;

    public int GameDevelopementNumber;
    public GameInformation GameOnDevelopement;
    public List<GameObject> GameDevelopement = new List<GameObject>();

    #region New project sample
    public NewProjectPoint Estimating;
    public string WhichTeam;
    #endregion

    #region New project staff selection
    public List<GameObject> Setting_AddStaff = new List<GameObject>();
    public List<GameObject> Setting_NewStaff = new List<GameObject>();
    public ButtonEvent CurrentAddStaff;
    #endregion

    #region Rank
    public int Rank_MaxDownload;
    public float Rank_MaxRevenue;

    public int MaxDownload;
    public float MaxRevenue;
    #endregion

    #region Ad campaign

    public GameObject AdCampaign;
    public float HowMuchBudget;
    public ButtonEvent CurrentGame;
    public GameObject ActiveAd;
    public GameObject PauseAd;
    #endregion

    [Header("UI Staff Menu")]

    public GameObject EducationObject;
    public GameObject Fire;
    public ButtonEvent WhichStaff;
    /// <summary>
    /// True while the ShopDescription loop runs; the loop clears it when it ends.
    /// </summary>
    public bool isGreeting;

    #region Shop
    [Header("UI Shop Menu")]
    public List<GameObject> ShopScroll = new List<GameObject>();
    public List<GameObject> Greeting = new List<GameObject>();
    /// <summary>
    /// Counter for ShopDescription; it is not reset when the loop ends, so a reopened shop resumes
    /// the count where it stopped.
    /// </summary>
    public int ShopCount = 3;
    #endregion
    [Header("UI Bottom Menu")]
    public GameObject AdPanel;
    public GameObject BottomPanel;
    public Transform GeneralBanner;
    public Transform XBanner;

    /// <summary>
    /// Assigned in Awake with no duplicate check; the last instance to wake wins.
    /// </summary>
    public static MenuManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows only the page whose index equals AlarmNumber; a number outside the list hides every
    /// page.
    /// </summary>
    public void ShopCheck(int AlarmNumber)
    {
        for (int i = 0; i < Instance.ShopScroll.Count; i++)
        {
            if (AlarmNumber == i)
            {
                Instance.ShopScroll[i].SetActive(true);
            }
            else
            {
                Instance.ShopScroll[i].SetActive(false);
            }
        }

        // The greeting loop is started only if it is not already running.
        if (!isGreeting)
        {
            isGreeting = true;
            StartCoroutine("ShopDescription");
        }
    }

    IEnumerator ShopDescription()
    {
        WaitForSeconds Delay = new WaitForSeconds(1f);

        // The loop runs only while InformationTab_Setting is active; once it closes, isGreeting is
        // cleared so the next ShopCheck can restart it.
        while (InformationTab_Setting.activeSelf)
        {
            ShopCount--;
            // From 3 the counter goes 2, 1, 0, -1, so a new greeting is picked every fourth
            // one-second tick.
            if (ShopCount < 0)
            {
                // The int overload excludes Greeting.Count, so any greeting can be chosen; with an
                // empty list nothing is shown.
                int GreetingNumber = UnityEngine.Random.Range(0, Greeting.Count);
                for (int i = 0; i < Instance.Greeting.Count; i++)
                {
                    if (GreetingNumber == i)
                    {
                        Instance.Greeting[i].SetActive(true);
                    }
                    else
                    {
                        Instance.Greeting[i].SetActive(false);
                    }
                }
                ShopCount = 3;
            }
            yield return Delay;
        }

        isGreeting = false;
    }

    public void FreeCashShow()
    {
        FreeCash.SetActive(true);
        StartCoroutine("FreeCashShow_Now");
    }

    IEnumerator FreeCashShow_Now()
    {
        WaitForSeconds Delay = new WaitForSeconds(0.1f);

        Image FreeCashImage = FreeCash.GetComponent<Image>();
        // The fade restarts from full opacity on each call.
        FreeCashImage.color = new Color32(21, 34, 44, 255);


        while (FreeCash.activeSelf)
        {
            // Each 0.1-second step lowers alpha by 3 of 255; from 255 to 165 takes 30 steps, so
            // the panel hides itself after about three seconds, which also ends the loop.
            FreeCashImage.color = FreeCashImage.color - new Color32(0, 0, 0, 3);

            if (FreeCashImage.color == new Color32(21, 34, 44, 165))
            {
                FreeCash.SetActive(false);
            }
            yield return Delay;
        }
    }

    public void ReviewingCheck()
    {
        // Only the first reviewer is started here, and only while isReviewing is false; nothing in
        // this class sets it back.
        if (!isReviewing)
        {
            isReviewing = true;
            Reviewer[0].gameObject.SetActive(true);
            Reviewer[0].StartAnimation();
        }
    }
}
