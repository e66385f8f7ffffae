/*
 * Saves and restores the whole game state through PlayerPrefs and runs the app lifecycle around
 * it. Start measures the seconds since the last stored quit, fits the UI to the screen ratio and
 * starts LoadAll. LoadAll rebuilds companies, staff and games from pooled objects, takes the
 * offline time off their timers and fills the loading bar in timed steps. Once DataLoadFinished is
 * set, pause and quit call SaveAll, store a Unix timestamp under BeforeQuitDate and reschedule
 * local notifications, and a resume runs LoadOnlyTime. Save and load must build the same keys in
 * the same order, because game teams are stored as staff-list indices.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Scene singleton that reads and writes the fields of the other managers (IAPManager, AdManager,
/// GroupManager, TutorialManager and others) directly, so those managers must exist in the scene
/// whenever saving or loading runs.
/// </summary>
public class DataManager : MonoBehaviour
{
    //데이터
    [Header("Data")]
    public string Version;
    /// <summary>
    /// True while the player has no saved progress. SaveAll writes nothing while it is true, and
    /// ScheduleNotification then skips every game-state reminder. LoadAll sets it to false when the
    /// stored NewUser key equals 1; nothing here sets it back to true.
    /// </summary>
    public bool isNew;

    /// <summary>
    /// Overlay shown for one second by PauseLoadingActive, after LoadOnlyTime has applied the time
    /// spent in the background.
    /// </summary>
    public GameObject PauseLoading;

    /// <summary>
    /// Kept active for the whole LoadAll coroutine and hidden in the same frame the bar reaches 1.
    /// </summary>
    public GameObject LoadingScene;
    /// <summary>
    /// Progress of LoadAll from 0 to 1, copied into LoadingBar.fillAmount at each change. A saved
    /// game steps through 0.15, 0.25, 0.35, 0.55, 0.85 and then 1; a fresh start goes from 0.45 to
    /// 1.
    /// </summary>
    public float LoadingFloat;
    /// <summary>
    /// Set once LoadAll has finished either branch. The pause and quit handlers save only when it
    /// is true, so a state that is still being rebuilt is not written over the stored one.
    /// </summary>
    public bool DataLoadFinished;
    public Image LoadingBar;

    public bool TodayRateShow;
    /// <summary>
    /// Stored under the RateUs key as 1 once true. LoadAll sets it again when the stored value is 1
    /// or more; a missing key reads as -1 and leaves it false.
    /// </summary>
    public bool FinishRate;


    //오프라인 타임
    [Header("Offline Time")]
    public int IWanttoReset;
    /// <summary>
    /// Marks that a pause was handled after loading finished. The resume branch runs the offline
    /// catch-up only while it is set and clears it, so each handled pause leads to at most one
    /// catch-up.
    /// </summary>
    private bool onPaused;

    /// <summary>
    /// Assigned in Awake; LoadAll itself and other scripts reach this component through it.
    /// </summary>
    public static DataManager Instance;

    /// <summary>
    /// Seconds spent away: the current Unix time minus the stored BeforeQuitDate. For example, a
    /// stored 50000 and a current 50900 give 900. LoadAll and LoadOnlyTime subtract it from every
    /// running timer. It stays 0 when no quit time was ever stored.
    /// </summary>
    public int UpdateTime;
    /// <summary>
    /// Number of saves made. SaveAll adds 1 before storing it under SaveTime, so any stored value
    /// of 1 or more tells LoadAll that a saved game exists. LoadAll copies the stored value back so
    /// the count carries on across sessions.
    /// </summary>
    public int savetimeUntilnow;

    [Header("Device")]
    public bool Resolution9_195;
    public bool Resolution9_16;
    public bool Resolution3_4;

    /// <summary>
    /// PlayerPrefs keys. {0} takes a company prefix such as Player_0 and {1} a staff or game key,
    /// so each company, staff member and game gets its own entries. SaveAll and LoadAll build these
    /// texts again from literals, and every key must read exactly as its writer wrote it.
    /// </summary>
    private const string BundleVersion = "version";
    private const string SaveTime = "ST";
    private const string NewUser = "isNew";
    private const string RateUs = "Rate";
    private const string IAP_isNoAdUser = "iap_noad;";
    private const string IAP_Fab3 = "iap_f3;";
    private const string IAP_Fab5 = "iap_f5;";
    private const string IAP_Fab10 = "iap_f10;";
    private const string IAP_Fab30 = "iap_f30;";
    private const string IAP_Skilldev = "iap_sdev;";
    private const string IAP_Skilldes = "iap_sdes;";
    private const string IAP_Skillpm = "iap_spm;";
    private const string IAP_Skillmarket = "iap_smarket;";
    private const string IAP_Specialistall = "iap_spall;";
    private const string IAP_Specialistdev = "iap_spdev;";
    private const string IAP_Specialistdes = "iap_spdes;";
    private const string IAP_Specialistpm = "iap_sppm;";
    private const string IAP_Specialistmarket = "iap_spmarket;";
    private const string Sound_Mute = "sound_mute";
    private const string Tutorial_Number = "tuto_number";
    private const string Translate_MyLanguage = "trans_my";
    private const string Acheive_Number = "Acheive_{0}";
    private const string Acheive_Mission = "{0}_mprogress";
    private const string Acheive_Facebook = "Achieve_snsf";
    private const string Acheive_Youtube = "Achieve_snsy";
    private const string Acheive_Instagram = "Achieve_snsi";
    private const string Acheive_Twitter = "Achieve_snst";
    private const string Market_GlobalCompanyTime = "market_buyingtime";
    private const string AD_Subscriber = "Ad_sub";
    private const string AD_FreeReview_On = "Ad_freeon";
    private const string AD_Share = "Ad_share";
    private const string Company_PlayerNumber = "Player_{0}";
    private const string Company_PlayerPlayer = "{0}_PisPlayer";
    private const string Company_PlayerName = "{0}_Pname";
    private const string Company_PlayerCash = "{0}_Pcash";
    private const string Company_PlayerProfile = "{0}_Pprofile";
    private const string Company_PlayerCompanyLogo = "{0}_Plogo";
    private const string Company_DoIHaveCompany = "{0}_Pcompany";
    private const string Company_CompanyName = "{0}_Ccompanyname";
    private const string Company_CompanyBuildingNumber = "{0}_Cbuildnumber";
    private const string Company_CompanyCapital = "{0}_Ccapital";
    private const string Company_CompanyCash = "{0}_Ccash";
    private const string Company_CompanyRevenue = "{0}_Crevenue";
    private const string Company_CompanySubsidy = "{0}_Csubsidy";
    private const string Company_CompanyAdCost = "{0}_Cadcost";
    private const string Company_CompanyStaffCost = "{0}_Cstaffcost";
    private const string Company_CompanyMaintenanceCost = "{0}_Cmaincost";
    private const string Company_CompanyBuildingUpCost = "{0}_Cbuildcost";
    private const string Company_CompanyMACost = "{0}_Cmacost";
    private const string Company_CompanyTotalEducation = "{0}_Ctotale";
    private const string Company_CompanyTotalDownload = "{0}_Ctotald";
    private const string Company_CompanyTotalMA = "{0}_Ctotalma";
    private const string Company_CompanyTheNumber_ActiveUser = "{0}_Cactiveuser";
    private const string Company_CompanyTheNumber_Fan = "{0}_Cfan";
    private const string Company_BuildingConstruction = "{0}_Cbuildconst";
    private const string Company_BuildingConstructionTime = "{0}_Cbuildtime";
    private const string Company_CompanyStaffNumber = "{0}_CSN";
    private const string Company_StaffNumber = "{0}_{1}_Staff";
    private const string Company_StaffisSpecialist = "{0}_{1}_Sspecial";
    private const string Company_StaffName = "{0}_{1}_Sname";
    private const string Company_StaffImageNumber = "{0}_{1}_Simage";
    private const string Company_StaffSalary = "{0}_{1}_Ssalary";
    private const string Company_StaffSkill_Dev = "{0}_{1}_Sdev";
    private const string Company_StaffSkill_Design = "{0}_{1}_Sdes";
    private const string Company_StaffSkill_ProductManagement = "{0}_{1}_Spm";
    private const string Company_StaffSkill_Marketing = "{0}_{1}_Sm";
    private const string Company_StaffisWorking = "{0}_{1}_Swork";
    private const string Company_StaffisEducation = "{0}_{1}_Sedu";
    private const string Company_StaffWhichSkill = "{0}_{1}_Seduskill";
    private const string Company_StaffWorkingTime = "{0}_{1}_worktime";
    private const string Company_StaffEducationTime = "{0}_{1}_Sedutime";
    private const string Company_CompanyGameNumber = "{0}_CGN";
    private const string Company_GameNumber = "{0}_{1}_MyGame";
    private const string Company_GameName = "{0}_{1}_Gname";
    private const string Company_GameGenre = "{0}_{1}_Ggenre";
    private const string Company_GameisOnDevelopement = "{0}_{1}_Gondev";
    private const string Company_GameTimeToDevelpement = "{0}_{1}_Gtimeleftdev";
    private const string Company_GameTimeToDevelpement_Setting = "{0}_{1}_Gtimeleftrefresh";
    private const string Company_GameisActiveFan = "{0}_{1}_Gisactivefan";
    private const string Company_GameOutofFan = "{0}_{1}_outoffan";
    private const string Company_GameisInfluenceMarketing = "{0}_{1}_Gisinfluence";
    private const string Company_GameReview = "{0}_{1}_Greview";
    private const string Company_GameRetention = "{0}_{1}_Gretention";
    private const string Company_GameARPU = "{0}_{1}_Garpu";
    private const string Company_GameCPI_Design = "{0}_{1}_Gcpides";
    private const string Company_GameCPI_Marketer = "{0}_{1}_Gcpim";
    private const string Company_GameDownload = "{0}_{1}_Gdownload";
    private const string Company_GameRevenue = "{0}_{1}_Grevenue";
    private const string Company_GameTotalCost = "{0}_{1}_Gtotalcost";
    private const string Company_GameTheNumber_ActiveUser = "{0}_{1}_Gactiveuser";
    private const string Company_GameisActiveUserOn = "{0}_{1}_Gisactiveuseron";
    private const string Company_GameisOnAdCampaign = "{0}_{1}_Gisonadcampaign";
    private const string Company_GameAdBudget = "{0}_{1}_Gadbudget";
    private const string Company_GameDailyAdBudget = "{0}_{1}_Gdailybudget";
    private const string Company_GameDev1 = "{0}_{1}_gdodev1";
    private const string Company_GameDev2 = "{0}_{1}_gdodev2";
    private const string Company_GameDes1 = "{0}_{1}_gdodes1";
    private const string Company_GameDes2 = "{0}_{1}_gdodes2";
    private const string Company_GamePm1 = "{0}_{1}_gdopm1";
    private const string Company_GamePm2 = "{0}_{1}_gdopm2";
    private const string Company_GameMarketer1 = "{0}_{1}_gdomarketer1";
    private const string Company_GameMarketer2 = "{0}_{1}_gdomarketer2";

    /// <summary>
    /// Awake runs before any Start in the scene, so Instance is ready for other scripts' Start
    /// methods. It also caps the frame rate at 60 and brings up the Facebook SDK, or only reports
    /// an app activation when the SDK was initialised earlier.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Application.targetFrameRate = 60;

        //FB_1
        if (!FB.IsInitialized)
        {
            // InitCallback sends the activation once initialisation completes. OnHideUnity freezes
            // game time while the SDK hides the game.
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
    }

    /// <summary>
    /// Order matters here. UpdateTime must be known before LoadAll subtracts it from timers, and
    /// isNew still holds its serialized value at this point because LoadAll has not restored it
    /// yet.
    /// </summary>
    private void Start()
    {

        //Tenjin
        BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
        // Opens the Tenjin session at launch; the resume branch of OnApplicationPause opens it
        // again.
        instance.Connect();


        // A stored BeforeQuitDate of 0, or no key at all, means no earlier pause or quit was
        // recorded, so UpdateTime keeps its default.
        if (PlayerPrefs.GetInt("BeforeQuitDate") != 0)
        {
            // The epoch DateTime has no kind, so ToLocalTime treats it as UTC and converts it. The
            // difference from local now is therefore the seconds since the Unix epoch. The pause
            // and quit handlers store their timestamp with the same formula, so the two readings
            // subtract cleanly.
            System.TimeSpan unixTime = System.DateTime.Now.ToLocalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
            // Example: a stored 50000 and a current 50900 give an UpdateTime of 900 seconds.
            UpdateTime = (int)unixTime.TotalSeconds - PlayerPrefs.GetInt("BeforeQuitDate");
        }

        // Moves objects owned by MenuManager and AlarmManager, so both singletons must already be
        // assigned when this Start runs.
        CheckResolution();


        if (!isNew)
        {
            InitNotification();
        }

        // Clears the reminders scheduled at the last pause or quit, since the player is back in
        // the game.
        CancelAllNotification();

        CheckResolution();

        // The coroutine is started by its name, so this string must match the method name LoadAll.
        StartCoroutine("LoadAll");

        // Turns Unity logging off from here on, so later Debug.Log calls, such as those in SaveAll
        // and InitCallback, print nothing.
        Debug.unityLogger.logEnabled = false;

    }

    /// <summary>
    /// Picks one of three layouts from height divided by width and moves the ad panel under the
    /// banner anchor for that layout. Examples: 1080x2340 gives about 2.17 (tall layout), 1080x1920
    /// about 1.78 (16:9 layout) and 1536x2048 about 1.33 (3:4 layout). A ratio from 1.8 through
    /// 2.0, such as 1080x2160 at exactly 2, matches no branch and leaves the layout unchanged.
    /// </summary>
    public void CheckResolution()
    {
        //FullScreen
        if ((float)Screen.height / Screen.width > 2f)
        {
            // Tall screens raise the main container and put the ad panel on the XBanner anchor
            // rather than on the general banner.
            Resolution9_195 = true;


            MenuManager.Instance.Resolution9_195.transform.position = new Vector3(0, 0.3f, 0);

            // SetParent with worldPositionStays false keeps the panel's old local offset, so the
            // next line sets the world position to the anchor's. That places the panel exactly on
            // the banner.
            MenuManager.Instance.AdPanel.transform.SetParent(MenuManager.Instance.XBanner.transform, false);
            MenuManager.Instance.AdPanel.transform.position = MenuManager.Instance.XBanner.transform.position;


        }

        // The float cast keeps the fraction. With integer division, 1920/1080 would give 1, and
        // every phone would fall into the 3:4 branch.
        if ((float)Screen.height / Screen.width < 1.8f && (float)Screen.height / Screen.width >= 1.5f)
        {
            // Screens from 1.5 up to 1.8 use the general banner anchor, with no scaling.
            Resolution9_16 = true;

            MenuManager.Instance.AdPanel.transform.SetParent(MenuManager.Instance.GeneralBanner.transform, false);
            MenuManager.Instance.AdPanel.transform.position = MenuManager.Instance.GeneralBanner.transform.position;
        }


        // Below 1.5, for example 4:3 at 1.33, the main container and the alarm and help panels are
        // scaled to 0.7 in x and y (z set to 0). The ad panel goes to the general banner anchor.
        if ((float)Screen.height / Screen.width < 1.5f)
        {
            Resolution3_4 = true;

            MenuManager.Instance.Resolution3_4.transform.localScale = new Vector3(0.7f, 0.7f, 0);
            AlarmManager.Instance.Alarm.transform.localScale = new Vector3(0.7f, 0.7f, 0);
            AlarmManager.Instance.Help.transform.localScale = new Vector3(0.7f, 0.7f, 0);

            MenuManager.Instance.AdPanel.transform.SetParent(MenuManager.Instance.GeneralBanner.transform, false);
            MenuManager.Instance.AdPanel.transform.position = MenuManager.Instance.GeneralBanner.transform.position;
        }


    }

    public void InitNotification()
    {

    }

    /// <summary>
    /// Builds the reminders shown while the app is closed. Each ShowNotification call takes the
    /// next id counting up from 0 and a delay in seconds read from the live timers. Callers cancel
    /// everything first, as the pause and quit handlers do, so the new ids replace the old set.
    /// Game-state reminders need a returning player; the time-of-day reminders are always
    /// scheduled.
    /// </summary>
    public void ScheduleNotification()
    {

        //Notification Choose//
        int NotificationNumber = 0;


        // The construction, development, training and market reminders all read the player's live
        // data. A new player gets only the time-of-day reminders further down.
        if (!isNew)
        {
            //건설

            if (GroupManager.Instance.Player.MyCompany.isOnConstruction == true)
            {
                // Construction reminder, sent only while the player's company is building.
                string titleText = "Completed construction! Check your new building";
                // NextBuilding_ConstrucTime is the remaining time in seconds. The cast to long
                // drops the fraction, so 125.7 seconds becomes a delay of 125.
                long deliveryTime = (long)GroupManager.Instance.Player.MyCompany.NextBuilding_ConstrucTime;
                Notification notification = new Notification("cap1", "Capitalist I", titleText);
                NotificationManager.ShowNotification(NotificationNumber, notification, deliveryTime);
                NotificationNumber++;
            }

            //게임 개발 시간

            if (GroupManager.Instance.OnDeveloping.Count > 0)
            {
                // One reminder per game in the player's development list, each delayed by that
                // game's own remaining development time.
                for (int i = 0; i < GroupManager.Instance.OnDeveloping.Count; i++)
                {
                    string titleText = "Completed game developement on '" + GroupManager.Instance.OnDeveloping[i].GameName + "'!";
                    long deliveryTime = (long)GroupManager.Instance.OnDeveloping[i].TimeToDevelpement;
                    Notification notification = new Notification("cap1", "Capitalist I", titleText);
                    NotificationManager.ShowNotification(NotificationNumber, notification, deliveryTime);
                    NotificationNumber++;
                }
            }

            //직원 교육

            if (GroupManager.Instance.OnEducating.Count > 0)
            {

                //직원 한 명이면
                if (GroupManager.Instance.OnEducating.Count == 1)
                {
                    // With exactly one person in training, the reminder names them and uses their
                    // own remaining time.
                    string titleText = "Completed worker education! : '" + GroupManager.Instance.OnEducating[0].StaffName + "'";
                    long deliveryTime = (long)GroupManager.Instance.OnEducating[0].EducationTime;
                    Notification notification = new Notification("cap1", "Capitalist I", titleText);
                    NotificationManager.ShowNotification(NotificationNumber, notification, deliveryTime);
                    NotificationNumber++;
                }
                else
                {
                    // With two or more people in training, only two reminders are sent: one when
                    // half have finished and one when the last one finishes. The list is copied
                    // first, so the sort below does not change GroupManager's own list.
                    List<StaffInformation> OnEducating = new List<StaffInformation>();
                    List<StaffInformation> SortedByTime = new List<StaffInformation>();

                    float MaxTime = 3600;

                    for (int i = 0; i < GroupManager.Instance.OnEducating.Count; i++)
                    {
                        OnEducating.Add(GroupManager.Instance.OnEducating[i]);
                    }

                    // Selection sort into SortedByTime. Each pass moves one entry out of the copy,
                    // so the loop needs no increment and ends when the copy is empty.
                    for (int i = 0; i < OnEducating.Count;)
                    {
                        // Each pass picks the shortest time among entries at or under 3600
                        // seconds, and a later entry wins a tie because of <=. If every remaining
                        // time is above 3600, nothing matches and index 0 is taken, so such
                        // entries keep their list order after all the others. Example: times 500,
                        // 4000 and 200 are sorted to 200, 500, 4000.
                        float MinTime = 3600;
                        int MinIndex = 0;

                        for (int j = 0; j < OnEducating.Count; j++)
                        {
                            if (OnEducating[j].EducationTime <= MinTime)
                            {
                                MinTime = OnEducating[j].EducationTime;

                                if (OnEducating[j].EducationTime >= MaxTime)
                                    MaxTime = OnEducating[j].EducationTime;

                                MinIndex = j;
                            }
                        }

                        SortedByTime.Add(OnEducating[MinIndex]);
                        OnEducating.Remove(OnEducating[MinIndex]);
                    }


                    // Integer division sets the halfway point. With 5 people the text reads
                    // "Completed 2 worker education out of 5" and uses the time of the second
                    // entry (index 1). With 2 people it reads 1 of 2 and uses the shortest time.
                    string titleText = string.Format("Completed {0} worker education out of {1}", SortedByTime.Count / 2, SortedByTime.Count);
                    long deliveryTime = (long)SortedByTime[(SortedByTime.Count / 2) - 1].EducationTime;
                    Notification notification = new Notification("cap1", "Capitalist I", titleText);
                    NotificationManager.ShowNotification(NotificationNumber, notification, deliveryTime);
                    NotificationNumber++;

                    string titleText2 = "Completed all workers education!";
                    // The last entry of the sorted list sets the delay of the reminder that says
                    // all training is finished.
                    long deliveryTime2 = (long)SortedByTime[SortedByTime.Count - 1].EducationTime;
                    Notification notification2 = new Notification("cap1", "Capitalist I", titleText2);
                    NotificationManager.ShowNotification(NotificationNumber, notification2, deliveryTime2);
                    NotificationNumber++;

                }
            }


            //시장 넛지

            if (MarketManager.Instance.GlobalCompanyTime > 60)
            {
                // Random.Range with int bounds leaves out the upper bound, so the name comes from
                // index 1 up to Length-1 of NameWords[2], and index 0 is never chosen. This
                // reminder is sent only when the market timer is above 60 seconds, and that timer
                // is its delay.
                string titleText = TranslateManager.Instance.NameWords[2][Random.Range(1, TranslateManager.Instance.NameWords[2].Length)] + " is interested in your company";
                long deliveryTime = (long)MarketManager.Instance.GlobalCompanyTime;
                Notification notification = new Notification("cap1", "Capitalist I", titleText);
                NotificationManager.ShowNotification(NotificationNumber, notification, deliveryTime);
                NotificationNumber++;
            }

        }



        // The time-of-day reminders use the hour of the device's local clock; minutes are ignored.
        System.DateTime time = System.DateTime.Now;
        int hour = time.Hour;

        // Before 19:00 one reminder is set for hour 21 of the same day. At 15:40 the delay is
        // (21-15)*3600 = 21600 seconds, so it arrives at 21:40, because the minutes are not
        // subtracted.
        if (hour < 19)
        {
            int ResetTime = 21 - hour;

            string titleText2 = "Educate your workers before going to bed :)";
            long deliveryTime2 = (long)(ResetTime * 3600f);
            Notification notification2 = new Notification("cap1", "Capitalist I", titleText2);
            NotificationManager.ShowNotification(NotificationNumber, notification2, deliveryTime2);
            NotificationNumber++;
        }
        else
        {
            // From 19:00 on, four reminders fall on the next four days at hour 20 plus the current
            // minutes. At 22:10, ResetTime is 2, and the delays are 22, 46, 70 and 94 hours.
            int ResetTime = 24 - hour;

            string titleText2 = "Time to check revenue report on your first day! :)";
            long deliveryTime2 = (long)((ResetTime + 20) * 3600f);
            Notification notification2 = new Notification("cap1", "Capitalist I", titleText2);
            NotificationManager.ShowNotification(NotificationNumber, notification2, deliveryTime2);
            NotificationNumber++;

            string titleText3 = "Workers are worrying about you! Come back buddy";
            // Each later reminder adds another 24 hours to the one before it.
            long deliveryTime3 = (long)((ResetTime + 20 + 24) * 3600f);
            Notification notification3 = new Notification("cap1", "Capitalist I", titleText3);
            NotificationManager.ShowNotification(NotificationNumber, notification3, deliveryTime3);
            NotificationNumber++;

            string titleText4 = "Your company need you. You can be a billionaire!";
            long deliveryTime4 = (long)((ResetTime + 20 + 24 + 24) * 3600f);
            Notification notification4 = new Notification("cap1", "Capitalist I", titleText4);
            NotificationManager.ShowNotification(NotificationNumber, notification4, deliveryTime4);
            NotificationNumber++;

            string titleText5 = "Thank you! See you on next Brightloom Game!";
            long deliveryTime5 = (long)((ResetTime + 20 + 24 + 24 + 24) * 3600f);
            Notification notification5 = new Notification("cap1", "Capitalist I", titleText5);
            NotificationManager.ShowNotification(NotificationNumber, notification5, deliveryTime5);
            NotificationNumber++;
        }

    }

    /// <summary>
    /// Removes every scheduled reminder. Start and the resume branch call it to clear reminders,
    /// and the pause and quit handlers call it just before ScheduleNotification, so ids counted
    /// from 0 can be used again.
    /// </summary>
    public void CancelAllNotification()
    {
        NotificationManager.CancelAll();
    }
    /// <summary>
    /// Writes the full state to PlayerPrefs and does nothing for a new player. Several values, such
    /// as construction, working, training and development times, are written only while their flag
    /// is on. LoadAll reads them only when that flag is 1, so old entries under the same keys do no
    /// harm. Companies, staff and games are written in list order under indexed keys, and LoadAll
    /// must rebuild them in that same order.
    /// </summary>
    public void SaveAll()
    {
        if (!isNew)
        {
            // Incremented before it is stored, so the first save already writes 1, and LoadAll's
            // check for a value above 0 passes from then on.
            savetimeUntilnow += 1;

            #region String
            // These locals hide the class constants of the same names inside this method, so the
            // purchase keys written below are these literal texts. LoadAll declares the same
            // literals, and the two must stay identical.
            string IAP_isNoAdUser = string.Format("iap_noad;", new object[0]);
            string IAP_Fab3 = string.Format("iap_f3;", new object[0]);
            string IAP_Fab5 = string.Format("iap_f5;", new object[0]);
            string IAP_Fab10 = string.Format("iap_f10;", new object[0]);
            string IAP_Fab30 = string.Format("iap_f30;", new object[0]);
            string IAP_Skilldev = string.Format("iap_sdev;", new object[0]);
            string IAP_Skilldes = string.Format("iap_sdes;", new object[0]);
            string IAP_Skillpm = string.Format("iap_spm;", new object[0]);
            string IAP_Skillmarket = string.Format("iap_smarket;", new object[0]);
            string IAP_Specialistall = string.Format("iap_spall;", new object[0]);
            string IAP_Specialistdev = string.Format("iap_spdev;", new object[0]);
            string IAP_Specialistdes = string.Format("iap_spdes;", new object[0]);
            string IAP_Specialistpm = string.Format("iap_sppm;", new object[0]);
            string IAP_Specialistmarket = string.Format("iap_spmarket;", new object[0]);
            #endregion

            // The stored version is always the running app version. LoadAll compares it with
            // Application.version after the next start.
            Version = Application.version;
            Debug.Log(Version);
            PlayerPrefs.SetString(BundleVersion, Version);
            // Stored on every save, so LoadAll's check that a saved game exists stays true from
            // the first save on.
            PlayerPrefs.SetInt(SaveTime, savetimeUntilnow);

            if (!isNew)
            {
                // Marks the player as returning; LoadAll clears isNew when it reads 1 here.
                PlayerPrefs.SetInt(NewUser, 1);
            }

            if (FinishRate)
            {
                PlayerPrefs.SetInt(RateUs, 1);
            }

            #region iap
            // Purchase flags are written only when true and are never set back to 0 here, so once
            // stored they stay set in every later load.
            if (IAPManager.Instance.isNoAdUser == true)
            {
                PlayerPrefs.SetInt(IAP_isNoAdUser, 1);

            }
            if (IAPManager.Instance.Fab3 == true)
            {
                PlayerPrefs.SetInt(IAP_Fab3, 1);

            }
            if (IAPManager.Instance.Fab5 == true)
            {
                PlayerPrefs.SetInt(IAP_Fab5, 1);

            }
            if (IAPManager.Instance.Fab10 == true)
            {
                PlayerPrefs.SetInt(IAP_Fab10, 1);

            }
            if (IAPManager.Instance.Fab30 == true)
            {
                PlayerPrefs.SetInt(IAP_Fab30, 1);

            }

            if (IAPManager.Instance.Skilldev == true)
            {
                PlayerPrefs.SetInt(IAP_Skilldev, 1);

            }
            if (IAPManager.Instance.Skilldes == true)
            {
                PlayerPrefs.SetInt(IAP_Skilldes, 1);

            }
            if (IAPManager.Instance.Skillpm == true)
            {
                PlayerPrefs.SetInt(IAP_Skillpm, 1);

            }
            if (IAPManager.Instance.Skillmarket == true)
            {
                PlayerPrefs.SetInt(IAP_Skillmarket, 1);

            }

            if (IAPManager.Instance.Specialistall == true)
            {
                PlayerPrefs.SetInt(IAP_Specialistall, 1);

            }
            if (IAPManager.Instance.Specialistdev == true)
            {
                PlayerPrefs.SetInt(IAP_Specialistdev, 1);

            }
            if (IAPManager.Instance.Specialistdes == true)
            {
                PlayerPrefs.SetInt(IAP_Specialistdes, 1);

            }
            if (IAPManager.Instance.Specialistpm == true)
            {
                PlayerPrefs.SetInt(IAP_Specialistpm, 1);

            }
            if (IAPManager.Instance.Specialistmarket == true)
            {
                PlayerPrefs.SetInt(IAP_Specialistmarket, 1);

            }
            #endregion

            // Unlike the purchase flags, mute is written both ways, so turning the sound back on
            // is kept as well.
            if (SoundManager.instance.isBGMMute == true)
            {
                PlayerPrefs.SetInt(Sound_Mute, 1);
            }
            else
            {
                PlayerPrefs.SetInt(Sound_Mute, 0);
            }

            // TutorialNumber is stored as a float and read back with GetFloat.
            PlayerPrefs.SetFloat(Tutorial_Number, TutorialManager.Instance.TutorialNumber);
            PlayerPrefs.SetString(Translate_MyLanguage, TranslateManager.Instance.MyLanguage);

            // Social achievement flags, like purchases, are only ever written as 1.
            if (AcheivementManager.Instance.C_Facebook)
            {
                PlayerPrefs.SetInt(Acheive_Facebook, 1);
            }
            if (AcheivementManager.Instance.C_Youtube)
            {
                PlayerPrefs.SetInt(Acheive_Youtube, 1);
            }
            if (AcheivementManager.Instance.C_Instagram)
            {
                PlayerPrefs.SetInt(Acheive_Instagram, 1);
            }
            if (AcheivementManager.Instance.C_Twitter)
            {
                PlayerPrefs.SetInt(Acheive_Twitter, 1);
            }

            PlayerPrefs.SetFloat(Market_GlobalCompanyTime, MarketManager.Instance.GlobalCompanyTime);

            //업적
            for (int i = 0; i < AcheivementManager.Instance.CurrentProcess.Count; i++)
            {
                // Keys read like Acheive_0_mprogress. Both here and in LoadAll,
                // CurrentProcess.Count sets how many entries are handled, and entries beyond the
                // stored count read 0 when loaded.
                string Acheive_Number = string.Format("Acheive_{0}", i);
                string Acheive_Mission = string.Format("{0}_mprogress", Acheive_Number);

                PlayerPrefs.SetInt(Acheive_Mission, AcheivementManager.Instance.CurrentProcess[i]);
            }

            // Subscriber is the pool of downloads still to be paid out by influence marketing, and
            // FreeReview_On is the time that effect has left. LoadAll and LoadOnlyTime pay out of
            // both.
            PlayerPrefs.SetInt(AD_Subscriber, AdManager.Instance.Subscriber);
            // Stored with SetFloat, so LoadAll reads the remaining time back as a float.
            PlayerPrefs.SetFloat(AD_FreeReview_On, AdManager.Instance.FreeReview.FreeReview_On_GameObject.FreeReview_On);

            PlayerPrefs.SetInt(AD_Share, AdManager.Instance.TheNumberOfShare);

            #region 중요데이터
            // Declared once and reassigned for each company, staff member and game inside the
            // loops below. Like the purchase keys, they hide the class constants of the same names
            // inside this method.
            string Company_PlayerNumber;
            string Company_PlayerPlayer;
            string Company_PlayerName;
            string Company_PlayerCash;
            string Company_PlayerProfile;
            string Company_PlayerCompanyLogo;
            string Company_DoIHaveCompany;
            string Company_CompanyName;
            string Company_CompanyBuildingNumber;
            string Company_CompanyCapital;
            string Company_CompanyCash;
            string Company_CompanyRevenue;
            string Company_CompanySubsidy;
            string Company_CompanyAdCost;
            string Company_CompanyStaffCost;
            string Company_CompanyMaintenanceCost;
            string Company_CompanyBuildingUpCost;
            string Company_CompanyMACost;
            string Company_CompanyTotalEducation;
            string Company_CompanyTotalDownload;
            string Company_CompanyTotalMA;
            string Company_CompanyTheNumber_ActiveUser;
            string Company_CompanyTheNumber_Fan;
            string Company_BuildingConstruction;
            string Company_BuildingConstructionTime;
            string Company_CompanyStaffNumber;
            //staff
            string Company_StaffNumber;
            string Company_StaffisSpecialist;
            string Company_StaffName;
            string Company_StaffImageNumber;
            string Company_StaffSalary;
            string Company_StaffSkill_Dev;
            string Company_StaffSkill_Design;
            string Company_StaffSkill_ProductManagement;
            string Company_StaffSkill_Marketing;
            string Company_StaffisWorking;
            string Company_StaffisEducation;
            string Company_StaffWhichSkill;
            string Company_StaffWorkingTime;
            string Company_StaffEducationTime;
            //Game
            string Company_CompanyGameNumber;
            string Company_GameNumber;
            string Company_GameName;
            string Company_GameGenre;
            string Company_GameisOnDevelopement;
            string Company_GameTimeToDevelpement;
            string Company_GameTimeToDevelpement_Setting;
            string Company_GameisActiveFan;
            string Company_GameOutofFan;
            string Company_GameisInfluenceMarketing;
            string Company_GameReview;
            string Company_GameRetention;
            string Company_GameARPU;
            string Company_GameCPI_Design;
            string Company_GameCPI_Marketer;
            string Company_GameDownload;
            string Company_GameRevenue;
            string Company_GameTotalCost;
            string Company_GameTheNumber_ActiveUser;
            string Company_GameisActiveUserOn;
            string Company_GameisOnAdCampaign;
            string Company_GameAdBudget;
            string Company_GameDailyAdBudget;
            string Company_GameDev1;
            string Company_GameDev2;
            string Company_GameDes1;
            string Company_GameDes2;
            string Company_GamePm1;
            string Company_GamePm2;
            string Company_GameMarketer1;
            string Company_GameMarketer2;

            // The company count is rewritten on every save. LoadAll reads exactly this many
            // Player_{i} blocks, so blocks beyond it, left from an earlier and larger save, are
            // not read.
            PlayerPrefs.DeleteKey("HowManyPlayer");
            PlayerPrefs.SetInt("HowManyPlayer", GroupManager.Instance.DataCompany.Count);

            // Companies are written in DataCompany order, and LoadAll maps block i back onto
            // DataCompany[i], so that list must keep the same order between sessions.
            for (int i = 0; i < GroupManager.Instance.DataCompany.Count; i++)
            {
                // Company key prefix: company 2 uses Player_2, which gives keys such as
                // Player_2_Pname and Player_2_CSN.
                Company_PlayerNumber = string.Format("Player_{0}", i);
                Company_PlayerPlayer = string.Format("{0}_PisPlayer", Company_PlayerNumber);
                Company_PlayerName = string.Format("{0}_Pname", Company_PlayerNumber);
                Company_PlayerCash = string.Format("{0}_Pcash", Company_PlayerNumber);
                Company_PlayerProfile = string.Format("{0}_Pprofile", Company_PlayerNumber);
                Company_PlayerCompanyLogo = string.Format("{0}_Plogo", Company_PlayerNumber);
                Company_DoIHaveCompany = string.Format("{0}_Pcompany", Company_PlayerNumber);
                Company_CompanyStaffNumber = string.Format("{0}_CSN", Company_PlayerNumber);
                Company_CompanyGameNumber = string.Format("{0}_CGN", Company_PlayerNumber);
                Company_CompanyName = string.Format("{0}_Ccompanyname", Company_PlayerNumber);
                Company_CompanyBuildingNumber = string.Format("{0}_Cbuildnumber", Company_PlayerNumber);
                Company_CompanyCapital = string.Format("{0}_Ccapital", Company_PlayerNumber);
                Company_CompanyCash = string.Format("{0}_Ccash", Company_PlayerNumber);
                Company_CompanyRevenue = string.Format("{0}_Crevenue", Company_PlayerNumber);
                Company_CompanySubsidy = string.Format("{0}_Csubsidy", Company_PlayerNumber);
                Company_CompanyAdCost = string.Format("{0}_Cadcost", Company_PlayerNumber);
                Company_CompanyStaffCost = string.Format("{0}_Cstaffcost", Company_PlayerNumber);
                Company_CompanyMaintenanceCost = string.Format("{0}_Cmaincost", Company_PlayerNumber);
                Company_CompanyBuildingUpCost = string.Format("{0}_Cbuildcost", Company_PlayerNumber);
                Company_CompanyMACost = string.Format("{0}_Cmacost", Company_PlayerNumber);
                Company_CompanyTotalEducation = string.Format("{0}_Ctotale", Company_PlayerNumber);
                Company_CompanyTotalDownload = string.Format("{0}_Ctotald", Company_PlayerNumber);
                Company_CompanyTotalMA = string.Format("{0}_Ctotalma", Company_PlayerNumber);
                Company_CompanyTheNumber_ActiveUser = string.Format("{0}_Cactiveuser", Company_PlayerNumber);
                Company_CompanyTheNumber_Fan = string.Format("{0}_Cfan", Company_PlayerNumber);
                Company_BuildingConstruction = string.Format("{0}_Cbuildconst", Company_PlayerNumber);
                Company_BuildingConstructionTime = string.Format("{0}_Cbuildtime", Company_PlayerNumber);

                // Only a true value is written. A missing key loads as 0, which means the entry is
                // not the player.
                if (GroupManager.Instance.DataCompany[i].isPlayer)
                {
                    PlayerPrefs.SetInt(Company_PlayerPlayer, 1);
                }

                // Name, cash, profile and logo are saved for every company slot, whether or not it
                // owns a company.
                PlayerPrefs.SetString(Company_PlayerName, GroupManager.Instance.DataCompany[i].PlayerName);
                PlayerPrefs.SetFloat(Company_PlayerCash, GroupManager.Instance.DataCompany[i].PlayerCash);
                PlayerPrefs.SetInt(Company_PlayerProfile, GroupManager.Instance.DataCompany[i].PlayerProfile);
                PlayerPrefs.SetInt(Company_PlayerCompanyLogo, GroupManager.Instance.DataCompany[i].CompanyLogo);

                // A slot without a company stores Pcompany = 0 along with its player fields, and
                // LoadAll then creates no company object for it.
                if (GroupManager.Instance.DataCompany[i].MyCompany != null)
                {
                    // The counts are written first. LoadAll loops over exactly these counts, so
                    // staff or game entries past them, left from older saves, are not read.
                    PlayerPrefs.SetInt(Company_CompanyStaffNumber, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.Count);
                    PlayerPrefs.SetInt(Company_CompanyGameNumber, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame.Count);
                    // A value of 1 tells LoadAll to take a company object from the pool for this
                    // slot.
                    PlayerPrefs.SetInt(Company_DoIHaveCompany, 1);

                    PlayerPrefs.SetString(Company_CompanyName, GroupManager.Instance.DataCompany[i].MyCompany.CompanyName);
                    PlayerPrefs.SetInt(Company_CompanyBuildingNumber, GroupManager.Instance.DataCompany[i].MyCompany.BuildingNumber);
                    PlayerPrefs.SetFloat(Company_CompanyCapital, GroupManager.Instance.DataCompany[i].MyCompany.CompanyCapital);
                    PlayerPrefs.SetFloat(Company_CompanyCash, GroupManager.Instance.DataCompany[i].MyCompany.CompanyCash);
                    PlayerPrefs.SetFloat(Company_CompanyRevenue, GroupManager.Instance.DataCompany[i].MyCompany.CompanyRevenue);
                    PlayerPrefs.SetFloat(Company_CompanySubsidy, GroupManager.Instance.DataCompany[i].MyCompany.CompanySubsidy);
                    PlayerPrefs.SetFloat(Company_CompanyAdCost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyAdCost);
                    PlayerPrefs.SetFloat(Company_CompanyStaffCost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaffCost);
                    PlayerPrefs.SetFloat(Company_CompanyMaintenanceCost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyMaintenanceCost);
                    PlayerPrefs.SetFloat(Company_CompanyBuildingUpCost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyBuildingUpCost);
                    PlayerPrefs.SetFloat(Company_CompanyMACost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyMACost);
                    PlayerPrefs.SetFloat(Company_CompanyTotalEducation, GroupManager.Instance.DataCompany[i].MyCompany.CompanyTotalEducation);
                    PlayerPrefs.SetFloat(Company_CompanyTotalDownload, GroupManager.Instance.DataCompany[i].MyCompany.CompanyTotalDownload);
                    PlayerPrefs.SetFloat(Company_CompanyTotalMA, GroupManager.Instance.DataCompany[i].MyCompany.CompanyTotalMA);
                    PlayerPrefs.SetInt(Company_CompanyTheNumber_ActiveUser, GroupManager.Instance.DataCompany[i].MyCompany.TheNumber_ActiveUser);
                    PlayerPrefs.SetInt(Company_CompanyTheNumber_Fan, GroupManager.Instance.DataCompany[i].MyCompany.TheNumber_Fan);

                    // The remaining construction time is stored only while building, and LoadAll
                    // reads it only when this flag is 1.
                    if (GroupManager.Instance.DataCompany[i].MyCompany.isOnConstruction == true)
                    {
                        PlayerPrefs.SetInt(Company_BuildingConstruction, 1);
                        PlayerPrefs.SetFloat(Company_BuildingConstructionTime, GroupManager.Instance.DataCompany[i].MyCompany.NextBuilding_ConstrucTime);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(Company_BuildingConstruction, 0);
                    }

                    #region Staff데이터
                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.Count > 0)
                    {
                        for (int s = 0; s < GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.Count; s++)
                        {
                            // Staff keys contain the company prefix twice. For company 0, staff 2
                            // the staff key is Player_0_2_Staff, and the name key becomes
                            // Player_0_Player_0_2_Staff_Sname. LoadAll builds the identical text.
                            Company_StaffNumber = string.Format("{0}_{1}_Staff", Company_PlayerNumber, s);
                            Company_StaffisSpecialist = string.Format("{0}_{1}_Sspecial", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffName = string.Format("{0}_{1}_Sname", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffImageNumber = string.Format("{0}_{1}_Simage", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffSalary = string.Format("{0}_{1}_Ssalary", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffSkill_Dev = string.Format("{0}_{1}_Sdev", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffSkill_Design = string.Format("{0}_{1}_Sdes", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffSkill_ProductManagement = string.Format("{0}_{1}_Spm", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffSkill_Marketing = string.Format("{0}_{1}_Sm", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffisWorking = string.Format("{0}_{1}_Swork", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffisEducation = string.Format("{0}_{1}_Sedu", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffWhichSkill = string.Format("{0}_{1}_Seduskill", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffWorkingTime = string.Format("{0}_{1}_worktime", Company_PlayerNumber, Company_StaffNumber);
                            Company_StaffEducationTime = string.Format("{0}_{1}_Sedutime", Company_PlayerNumber, Company_StaffNumber);


                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].isSpecialist == true)
                            {
                                PlayerPrefs.SetInt(Company_StaffisSpecialist, 1);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_StaffisSpecialist, 0);
                            }

                            PlayerPrefs.SetString(Company_StaffName, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].StaffName);
                            PlayerPrefs.SetInt(Company_StaffImageNumber, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].StaffImageNumber);
                            PlayerPrefs.SetFloat(Company_StaffSalary, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].Salary);
                            PlayerPrefs.SetFloat(Company_StaffSkill_Dev, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].Skill_Dev);
                            PlayerPrefs.SetFloat(Company_StaffSkill_Design, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].Skill_Design);
                            PlayerPrefs.SetFloat(Company_StaffSkill_ProductManagement, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].Skill_ProductManagement);
                            PlayerPrefs.SetFloat(Company_StaffSkill_Marketing, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].Skill_Marketing);

                            // WorkingTime is stored only for staff who are working.
                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].isWorking == true)
                            {
                                PlayerPrefs.SetInt(Company_StaffisWorking, 1);
                                PlayerPrefs.SetFloat(Company_StaffWorkingTime, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].WorkingTime);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_StaffisWorking, 0);
                            }

                            // The chosen skill and the remaining training time are stored only
                            // while training.
                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].isEducation == true)
                            {
                                PlayerPrefs.SetInt(Company_StaffisEducation, 1);
                                PlayerPrefs.SetInt(Company_StaffWhichSkill, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].WhichSkill);
                                PlayerPrefs.SetFloat(Company_StaffEducationTime, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff[s].EducationTime);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_StaffisEducation, 0);
                            }

                        }
                    }
                    #endregion

                    #region Game데이터
                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame.Count > 0)
                    {
                        for (int g = 0; g < GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame.Count; g++)
                        {
                            // Game keys follow the staff pattern. For company 1, game 0 the game
                            // key is Player_1_0_MyGame, with field keys such as
                            // Player_1_Player_1_0_MyGame_Gname.
                            Company_GameNumber = string.Format("{0}_{1}_MyGame", Company_PlayerNumber, g);
                            Company_GameName = string.Format("{0}_{1}_Gname", Company_PlayerNumber, Company_GameNumber);
                            Company_GameGenre = string.Format("{0}_{1}_Ggenre", Company_PlayerNumber, Company_GameNumber);
                            Company_GameisOnDevelopement = string.Format("{0}_{1}_Gondev", Company_PlayerNumber, Company_GameNumber);
                            Company_GameTimeToDevelpement = string.Format("{0}_{1}_Gtimeleftdev", Company_PlayerNumber, Company_GameNumber);
                            Company_GameTimeToDevelpement_Setting = string.Format("{0}_{1}_Gtimeleftrefresh", Company_PlayerNumber, Company_GameNumber);
                            Company_GameisActiveFan = string.Format("{0}_{1}_Gisactivefan", Company_PlayerNumber, Company_GameNumber);
                            Company_GameOutofFan = string.Format("{0}_{1}_outoffan", Company_PlayerNumber, Company_GameNumber);
                            Company_GameisInfluenceMarketing = string.Format("{0}_{1}_Gisinfluence", Company_PlayerNumber, Company_GameNumber);
                            Company_GameReview = string.Format("{0}_{1}_Greview", Company_PlayerNumber, Company_GameNumber);
                            Company_GameRetention = string.Format("{0}_{1}_Gretention", Company_PlayerNumber, Company_GameNumber);
                            Company_GameARPU = string.Format("{0}_{1}_Garpu", Company_PlayerNumber, Company_GameNumber);
                            Company_GameCPI_Design = string.Format("{0}_{1}_Gcpides", Company_PlayerNumber, Company_GameNumber);
                            Company_GameCPI_Marketer = string.Format("{0}_{1}_Gcpim", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDownload = string.Format("{0}_{1}_Gdownload", Company_PlayerNumber, Company_GameNumber);
                            Company_GameRevenue = string.Format("{0}_{1}_Grevenue", Company_PlayerNumber, Company_GameNumber);
                            Company_GameTotalCost = string.Format("{0}_{1}_Gtotalcost", Company_PlayerNumber, Company_GameNumber);
                            Company_GameTheNumber_ActiveUser = string.Format("{0}_{1}_Gactiveuser", Company_PlayerNumber, Company_GameNumber);
                            Company_GameisActiveUserOn = string.Format("{0}_{1}_Gisactiveuseron", Company_PlayerNumber, Company_GameNumber);
                            Company_GameisOnAdCampaign = string.Format("{0}_{1}_Gisonadcampaign", Company_PlayerNumber, Company_GameNumber);
                            Company_GameAdBudget = string.Format("{0}_{1}_Gadbudget", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDailyAdBudget = string.Format("{0}_{1}_Gdailybudget", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDev1 = string.Format("{0}_{1}_gdodev1", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDev2 = string.Format("{0}_{1}_gdodev2", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDes1 = string.Format("{0}_{1}_gdodes1", Company_PlayerNumber, Company_GameNumber);
                            Company_GameDes2 = string.Format("{0}_{1}_gdodes2", Company_PlayerNumber, Company_GameNumber);
                            Company_GamePm1 = string.Format("{0}_{1}_gdopm1", Company_PlayerNumber, Company_GameNumber);
                            Company_GamePm2 = string.Format("{0}_{1}_gdopm2", Company_PlayerNumber, Company_GameNumber);
                            Company_GameMarketer1 = string.Format("{0}_{1}_gdomarketer1", Company_PlayerNumber, Company_GameNumber);
                            Company_GameMarketer2 = string.Format("{0}_{1}_gdomarketer2", Company_PlayerNumber, Company_GameNumber);


                            // Name and genre are stored as text, and LoadAll assigns them back
                            // unchanged.
                            PlayerPrefs.SetString(Company_GameName, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].GameName);
                            PlayerPrefs.SetString(Company_GameGenre, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].GameGenre);

                            // Remaining and setting development times are stored only for games
                            // still in development.
                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].isOnDevelopement == true)
                            {
                                PlayerPrefs.SetInt(Company_GameisOnDevelopement, 1);
                                PlayerPrefs.SetFloat(Company_GameTimeToDevelpement, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].TimeToDevelpement);
                                PlayerPrefs.SetFloat(Company_GameTimeToDevelpement_Setting, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].TimeToDevelpement_Setting);

                                // Team slots are written only for the player's own games in
                                // development. For other companies nothing is written here, so
                                // LoadAll reads the default -1 and leaves those slots empty.
                                if (GroupManager.Instance.DataCompany[i].isPlayer)
                                {
                                    // A slot left empty must not keep the person of an earlier game at this number.
                                    PlayerPrefs.DeleteKey(Company_GameDev1);
                                    PlayerPrefs.DeleteKey(Company_GameDev2);
                                    PlayerPrefs.DeleteKey(Company_GameDes1);
                                    PlayerPrefs.DeleteKey(Company_GameDes2);
                                    PlayerPrefs.DeleteKey(Company_GamePm1);
                                    PlayerPrefs.DeleteKey(Company_GamePm2);
                                    PlayerPrefs.DeleteKey(Company_GameMarketer1);
                                    PlayerPrefs.DeleteKey(Company_GameMarketer2);
                                    // Each member is stored as its index in this company's
                                    // CompanyStaff, which matches the order in which the staff
                                    // were just written. IndexOf returns -1 for someone no longer
                                    // in the list, and LoadAll treats -1 as an empty slot.
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Dev1 != null)
                                        PlayerPrefs.SetInt(Company_GameDev1, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Dev1));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Dev2 != null)
                                        PlayerPrefs.SetInt(Company_GameDev2, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Dev2));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Designer1 != null)
                                        PlayerPrefs.SetInt(Company_GameDes1, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Designer1));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Designer2 != null)
                                        PlayerPrefs.SetInt(Company_GameDes2, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Designer2));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].PM1 != null)
                                        PlayerPrefs.SetInt(Company_GamePm1, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].PM1));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].PM2 != null)
                                        PlayerPrefs.SetInt(Company_GamePm2, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].PM2));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Marketer1 != null)
                                        PlayerPrefs.SetInt(Company_GameMarketer1, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Marketer1));
                                    if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Marketer2 != null)
                                        PlayerPrefs.SetInt(Company_GameMarketer2, GroupManager.Instance.DataCompany[i].MyCompany.CompanyStaff.IndexOf(GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Marketer2));
                                }


                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_GameisOnDevelopement, 0);
                            }

                            // LoadAll brings a stored campaign back by calling ActiveAdCampaign,
                            // not by setting the flag directly.
                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].isOnAdCampaign == true)
                            {
                                PlayerPrefs.SetInt(Company_GameisOnAdCampaign, 1);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_GameisOnAdCampaign, 0);
                            }

                            // OutofFan is written only while the fan flag is on, but LoadAll
                            // assigns it for every game.
                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].isActiveFan == true)
                            {
                                PlayerPrefs.SetInt(Company_GameisActiveFan, 1);
                                PlayerPrefs.SetInt(Company_GameOutofFan, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].OutofFan);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_GameisActiveFan, 0);
                            }

                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].isInfluenceMarketing == true)
                            {
                                PlayerPrefs.SetInt(Company_GameisInfluenceMarketing, 1);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_GameisInfluenceMarketing, 0);
                            }

                            if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].isActiveUserOn == true)
                            {
                                PlayerPrefs.SetInt(Company_GameisActiveUserOn, 1);
                            }
                            else
                            {
                                PlayerPrefs.SetInt(Company_GameisActiveUserOn, 0);
                            }

                            // These numeric stats are written for every game, whatever its state.
                            PlayerPrefs.SetFloat(Company_GameReview, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Review);
                            PlayerPrefs.SetFloat(Company_GameRetention, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Retention);
                            PlayerPrefs.SetFloat(Company_GameARPU, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].ARPU);
                            PlayerPrefs.SetFloat(Company_GameCPI_Design, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].CPI_Design);
                            PlayerPrefs.SetFloat(Company_GameCPI_Marketer, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].CPI_Marketer);
                            PlayerPrefs.SetInt(Company_GameDownload, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Download);
                            PlayerPrefs.SetFloat(Company_GameRevenue, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].Revenue);
                            PlayerPrefs.SetFloat(Company_GameTotalCost, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].TotalCost);
                            PlayerPrefs.SetInt(Company_GameTheNumber_ActiveUser, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].TheNumber_ActiveUser);
                            PlayerPrefs.SetFloat(Company_GameAdBudget, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].AdBudget);
                            PlayerPrefs.SetFloat(Company_GameDailyAdBudget, GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[g].DailyAdBudget);
                        }
                    }
                    #endregion
                }
                else
                {
                    PlayerPrefs.SetInt(Company_DoIHaveCompany, 0);
                }
            }
            #endregion
        }
    }
    /// <summary>
    /// Coroutine that rebuilds the saved state while the loading screen is up. With a stored save
    /// count above 0, it reads every simple key first and then applies them in stages separated by
    /// one-second waits that also move the bar. Company, staff and game objects come from
    /// ObjectPool and are attached to the existing DataCompany entries. Without a save it only
    /// opens the tutorial guide. Afterwards it starts ad timers for new players, hides the loading
    /// screen and, for returning players, shows the banner and adjusts progress when the app
    /// version changed.
    /// </summary>
    IEnumerator LoadAll()
    {
        // Both branches set DataLoadFinished, so the body runs once; the loop only wraps the
        // yields.
        while (!DataLoadFinished)
        {
            LoadingScene.SetActive(true);

            #region String
            // The same literals as in SaveAll; a change to one must be made in the other.
            string IAP_isNoAdUser = string.Format("iap_noad;", new object[0]);
            string IAP_Fab3 = string.Format("iap_f3;", new object[0]);
            string IAP_Fab5 = string.Format("iap_f5;", new object[0]);
            string IAP_Fab10 = string.Format("iap_f10;", new object[0]);
            string IAP_Fab30 = string.Format("iap_f30;", new object[0]);
            string IAP_Skilldev = string.Format("iap_sdev;", new object[0]);
            string IAP_Skilldes = string.Format("iap_sdes;", new object[0]);
            string IAP_Skillpm = string.Format("iap_spm;", new object[0]);
            string IAP_Skillmarket = string.Format("iap_smarket;", new object[0]);
            string IAP_Specialistall = string.Format("iap_spall;", new object[0]);
            string IAP_Specialistdev = string.Format("iap_spdev;", new object[0]);
            string IAP_Specialistdes = string.Format("iap_spdes;", new object[0]);
            string IAP_Specialistpm = string.Format("iap_sppm;", new object[0]);
            string IAP_Specialistmarket = string.Format("iap_spmarket;", new object[0]);
            #endregion


            // SaveTime reads 0 on a fresh install because the key is missing, which selects the
            // fresh-start branch below. Any completed SaveAll has stored at least 1.
            int SavedTimeCheckForData = PlayerPrefs.GetInt(SaveTime);

            savetimeUntilnow = SavedTimeCheckForData;

            if (SavedTimeCheckForData > 0)
            {
                // Defaults mark missing keys: the version reads "none" and the rating key -1. Only
                // values that SaveAll actually stored change Version and FinishRate.
                string DataVersion = PlayerPrefs.GetString(BundleVersion, "none");
                int DataNewUser = PlayerPrefs.GetInt(NewUser);
                int DataRateUs = PlayerPrefs.GetInt(RateUs, -1);
                //iap
                int Data0003 = PlayerPrefs.GetInt(IAP_isNoAdUser);
                int Data0004 = PlayerPrefs.GetInt(IAP_Fab3);
                int Data0005 = PlayerPrefs.GetInt(IAP_Fab5);
                int Data0006 = PlayerPrefs.GetInt(IAP_Fab10);
                int Data0007 = PlayerPrefs.GetInt(IAP_Fab30);
                int Data0008 = PlayerPrefs.GetInt(IAP_Skilldev);
                int Data0009 = PlayerPrefs.GetInt(IAP_Skilldes);
                int Data0010 = PlayerPrefs.GetInt(IAP_Skillpm);
                int Data0011 = PlayerPrefs.GetInt(IAP_Skillmarket);
                int Data0012 = PlayerPrefs.GetInt(IAP_Specialistall);
                int Data0013 = PlayerPrefs.GetInt(IAP_Specialistdev);
                int Data0014 = PlayerPrefs.GetInt(IAP_Specialistdes);
                int Data0015 = PlayerPrefs.GetInt(IAP_Specialistpm);
                int Data0016 = PlayerPrefs.GetInt(IAP_Specialistmarket);
                int DataSoundMute = PlayerPrefs.GetInt(Sound_Mute);


                //Tutorial
                float DataTutorialNumber = PlayerPrefs.GetFloat(Tutorial_Number);

                //Achieve
                int DataAcheiveFacebook = PlayerPrefs.GetInt(Acheive_Facebook);
                int DataAcheiveYoutube = PlayerPrefs.GetInt(Acheive_Youtube);
                int DataAcheiveInstagram = PlayerPrefs.GetInt(Acheive_Instagram);
                int DataAcheiveTwitter = PlayerPrefs.GetInt(Acheive_Twitter);

                float DataGlobalCompanyTime = PlayerPrefs.GetFloat(Market_GlobalCompanyTime);

                int DataSubscriber = PlayerPrefs.GetInt(AD_Subscriber);
                // The remaining influence time is stored as a float.
                float DataFreeReviewOn = PlayerPrefs.GetFloat(AD_FreeReview_On);

                string DataMyLanguage = PlayerPrefs.GetString(Translate_MyLanguage);

                int DataTheNumberOfShare = PlayerPrefs.GetInt(AD_Share);



                // All simple values were read before the first wait. Each stage applies a group of
                // them, moves the bar and waits one second, so a saved game keeps the loading
                // screen up for at least five seconds.
                LoadingFloat = 0.15f;
                LoadingBar.fillAmount = LoadingFloat;
                yield return new WaitForSeconds(1f);
                // The saved version replaces the serialized value. After loading it is compared
                // with the running version.
                if (DataVersion != "none")
                    Version = DataVersion;

                if (DataRateUs >= 1)
                    FinishRate = true;

                // isNew is only cleared here, never set, so a missing key leaves the serialized
                // value.
                if (DataNewUser == 1)
                {
                    isNew = false;

                }
                #region iap
                // Purchase flags only switch on here; a 0 or missing key leaves IAPManager's
                // current value.
                if (Data0003 == 1)
                {
                    IAPManager.Instance.isNoAdUser = true;
                }
                //fab item
                if (Data0004 == 1)
                {
                    IAPManager.Instance.Fab3 = true;
                }
                if (Data0005 == 1)
                {
                    IAPManager.Instance.Fab5 = true;
                }
                if (Data0006 == 1)
                {
                    IAPManager.Instance.Fab10 = true;
                }
                if (Data0007 == 1)
                {
                    IAPManager.Instance.Fab30 = true;
                }
                //skilltraning item
                if (Data0008 == 1)
                {
                    IAPManager.Instance.Skilldev = true;
                }
                if (Data0009 == 1)
                {
                    IAPManager.Instance.Skilldes = true;
                }
                if (Data0010 == 1)
                {
                    IAPManager.Instance.Skillpm = true;
                }
                if (Data0011 == 1)
                {
                    IAPManager.Instance.Skillmarket = true;
                }

                //train item
                if (Data0012 == 1)
                {
                    IAPManager.Instance.Specialistall = true;
                }
                if (Data0013 == 1)
                {
                    IAPManager.Instance.Specialistdev = true;
                }
                if (Data0014 == 1)
                {
                    IAPManager.Instance.Specialistdes = true;
                }
                if (Data0015 == 1)
                {
                    IAPManager.Instance.Specialistpm = true;
                }
                if (Data0016 == 1)
                {
                    IAPManager.Instance.Specialistmarket = true;
                }
                // Called after all purchase flags are restored, so the button check sees the
                // complete set.
                IAPManager.Instance.CheckButtonInterActive();
                #endregion
                LoadingFloat = 0.25f;
                LoadingBar.fillAmount = LoadingFloat;
                yield return new WaitForSeconds(1f);
                if (DataSoundMute == 1)
                {
                    SoundManager.instance.isBGMMute = true;
                    SoundManager.instance.BGmusicAudio.mute = true;
                }

                // The tutorial step and the language are assigned before their refresh calls,
                // GuideImage_Open and TranslateLanguage.
                TutorialManager.Instance.TutorialNumber = DataTutorialNumber;
                TutorialManager.Instance.GuideImage_Open();
                TranslateManager.Instance.MyLanguage = DataMyLanguage;
                TranslateManager.Instance.TranslateLanguage();

                LoadingFloat = 0.35f;
                LoadingBar.fillAmount = LoadingFloat;
                yield return new WaitForSeconds(1f);

                if (DataAcheiveFacebook == 1)
                {
                    AcheivementManager.Instance.C_Facebook = true;
                }
                if (DataAcheiveYoutube == 1)
                {
                    AcheivementManager.Instance.C_Youtube = true;
                }
                if (DataAcheiveInstagram == 1)
                {
                    AcheivementManager.Instance.C_Instagram = true;
                }
                if (DataAcheiveTwitter == 1)
                {
                    AcheivementManager.Instance.C_Twitter = true;
                }

                // Reads back as many progress entries as CurrentProcess already holds, and missing
                // keys give 0. CurrentGoalStatus(0) then runs on the restored values.
                for (int i = 0; i < AcheivementManager.Instance.CurrentProcess.Count; i++)
                {
                    string Acheive_Number = string.Format("Acheive_{0}", i);
                    string Acheive_Mission = string.Format("{0}_mprogress", Acheive_Number);

                    int Acheive_ProcessData = PlayerPrefs.GetInt(Acheive_Mission);

                    AcheivementManager.Instance.CurrentProcess[i] = Acheive_ProcessData;
                }
                AcheivementManager.Instance.CurrentGoalStatus(0);

                // GlobalCompanyTime is restored as saved, without subtracting UpdateTime.
                MarketManager.Instance.GlobalCompanyTime = DataGlobalCompanyTime;

                // Subscriber and FreeReview_On are restored before the company loop, because
                // released games with influence marketing pay out from them below.
                AdManager.Instance.Subscriber = DataSubscriber;
                AdManager.Instance.FreeReview.FreeReview_On_GameObject.FreeReview_On = DataFreeReviewOn;

                AdManager.Instance.TheNumberOfShare = DataTheNumberOfShare;


                LoadingFloat = 0.55f;
                LoadingBar.fillAmount = LoadingFloat;
                yield return new WaitForSeconds(1f);

                #region 중요데이터
                // Declared once and reassigned per company, staff member and game, as in SaveAll.
                string Company_PlayerNumber;
                string Company_PlayerPlayer;
                string Company_PlayerName;
                string Company_PlayerCash;
                string Company_PlayerProfile;
                string Company_PlayerCompanyLogo;
                string Company_DoIHaveCompany;
                string Company_CompanyName;
                string Company_CompanyBuildingNumber;
                string Company_CompanyCapital;
                string Company_CompanyCash;
                string Company_CompanyRevenue;
                string Company_CompanySubsidy;
                string Company_CompanyAdCost;
                string Company_CompanyStaffCost;
                string Company_CompanyMaintenanceCost;
                string Company_CompanyBuildingUpCost;
                string Company_CompanyMACost;
                string Company_CompanyTotalEducation;
                string Company_CompanyTotalDownload;
                string Company_CompanyTotalMA;
                string Company_CompanyTheNumber_ActiveUser;
                string Company_CompanyTheNumber_Fan;
                string Company_BuildingConstruction;
                string Company_BuildingConstructionTime;
                string Company_CompanyStaffNumber;
                //staff
                string Company_StaffNumber;
                string Company_StaffisSpecialist;
                string Company_StaffName;
                string Company_StaffImageNumber;
                string Company_StaffSalary;
                string Company_StaffSkill_Dev;
                string Company_StaffSkill_Design;
                string Company_StaffSkill_ProductManagement;
                string Company_StaffSkill_Marketing;
                string Company_StaffisWorking;
                string Company_StaffisEducation;
                string Company_StaffWhichSkill;
                string Company_StaffWorkingTime;
                string Company_StaffEducationTime;
                //Game
                string Company_CompanyGameNumber;
                string Company_GameNumber;
                string Company_GameName;
                string Company_GameGenre;
                string Company_GameisOnDevelopement;
                string Company_GameTimeToDevelpement;
                string Company_GameTimeToDevelpement_Setting;
                string Company_GameisActiveFan;
                string Company_GameOutofFan;
                string Company_GameisInfluenceMarketing;
                string Company_GameReview;
                string Company_GameRetention;
                string Company_GameARPU;
                string Company_GameCPI_Design;
                string Company_GameCPI_Marketer;
                string Company_GameDownload;
                string Company_GameRevenue;
                string Company_GameTotalCost;
                string Company_GameTheNumber_ActiveUser;
                string Company_GameisActiveUserOn;
                string Company_GameisOnAdCampaign;
                string Company_GameAdBudget;
                string Company_GameDailyAdBudget;
                string Company_GameDev1;
                string Company_GameDev2;
                string Company_GameDes1;
                string Company_GameDes2;
                string Company_GamePm1;
                string Company_GamePm2;
                string Company_GameMarketer1;
                string Company_GameMarketer2;

                // Number of company blocks written by SaveAll. DataCompany must already hold at
                // least this many entries, since block i is applied to DataCompany[i].
                int HowMangyPlayer = PlayerPrefs.GetInt("HowManyPlayer");

                for (int i = 0; i < HowMangyPlayer; i++)
                {
                    // The same prefix formula as SaveAll, so block i is read from the keys company
                    // i was written under.
                    Company_PlayerNumber = string.Format("Player_{0}", i);
                    Company_PlayerPlayer = string.Format("{0}_PisPlayer", Company_PlayerNumber);
                    Company_PlayerName = string.Format("{0}_Pname", Company_PlayerNumber);
                    Company_PlayerCash = string.Format("{0}_Pcash", Company_PlayerNumber);
                    Company_PlayerProfile = string.Format("{0}_Pprofile", Company_PlayerNumber);
                    Company_PlayerCompanyLogo = string.Format("{0}_Plogo", Company_PlayerNumber);
                    Company_DoIHaveCompany = string.Format("{0}_Pcompany", Company_PlayerNumber);
                    Company_CompanyStaffNumber = string.Format("{0}_CSN", Company_PlayerNumber);
                    Company_CompanyGameNumber = string.Format("{0}_CGN", Company_PlayerNumber);
                    Company_CompanyName = string.Format("{0}_Ccompanyname", Company_PlayerNumber);
                    Company_CompanyBuildingNumber = string.Format("{0}_Cbuildnumber", Company_PlayerNumber);
                    Company_CompanyCapital = string.Format("{0}_Ccapital", Company_PlayerNumber);
                    Company_CompanyCash = string.Format("{0}_Ccash", Company_PlayerNumber);
                    Company_CompanyRevenue = string.Format("{0}_Crevenue", Company_PlayerNumber);
                    Company_CompanySubsidy = string.Format("{0}_Csubsidy", Company_PlayerNumber);
                    Company_CompanyAdCost = string.Format("{0}_Cadcost", Company_PlayerNumber);
                    Company_CompanyStaffCost = string.Format("{0}_Cstaffcost", Company_PlayerNumber);
                    Company_CompanyMaintenanceCost = string.Format("{0}_Cmaincost", Company_PlayerNumber);
                    Company_CompanyBuildingUpCost = string.Format("{0}_Cbuildcost", Company_PlayerNumber);
                    Company_CompanyMACost = string.Format("{0}_Cmacost", Company_PlayerNumber);
                    Company_CompanyTotalEducation = string.Format("{0}_Ctotale", Company_PlayerNumber);
                    Company_CompanyTotalDownload = string.Format("{0}_Ctotald", Company_PlayerNumber);
                    Company_CompanyTotalMA = string.Format("{0}_Ctotalma", Company_PlayerNumber);
                    Company_CompanyTheNumber_ActiveUser = string.Format("{0}_Cactiveuser", Company_PlayerNumber);
                    Company_CompanyTheNumber_Fan = string.Format("{0}_Cfan", Company_PlayerNumber);
                    Company_BuildingConstruction = string.Format("{0}_Cbuildconst", Company_PlayerNumber);
                    Company_BuildingConstructionTime = string.Format("{0}_Cbuildtime", Company_PlayerNumber);

                    // Every key for this company is read first. A block with nothing stored reads
                    // zeros and empty strings.
                    int DataPlayerPlayer = PlayerPrefs.GetInt(Company_PlayerPlayer);
                    string DataPlayerName = PlayerPrefs.GetString(Company_PlayerName);
                    float DataPlayerCash = PlayerPrefs.GetFloat(Company_PlayerCash);
                    int DataPlayerProfile = PlayerPrefs.GetInt(Company_PlayerProfile);
                    int DataPlayerCompanyLogo = PlayerPrefs.GetInt(Company_PlayerCompanyLogo);
                    int DataDoIHaveCompany = PlayerPrefs.GetInt(Company_DoIHaveCompany);
                    string DataCompanyName = PlayerPrefs.GetString(Company_CompanyName);
                    int DataBuilding_Number = PlayerPrefs.GetInt(Company_CompanyBuildingNumber);
                    float DataCompanyCapital = PlayerPrefs.GetFloat(Company_CompanyCapital);
                    float DataCompanyCash = PlayerPrefs.GetFloat(Company_CompanyCash);
                    float DataCompanyRevenue = PlayerPrefs.GetFloat(Company_CompanyRevenue);
                    float DataCompanySubsidy = PlayerPrefs.GetFloat(Company_CompanySubsidy);
                    float DataCompanyAdCost = PlayerPrefs.GetFloat(Company_CompanyAdCost);
                    float DataCompanyStaffCost = PlayerPrefs.GetFloat(Company_CompanyStaffCost);
                    float DataCompanyMaintenanceCost = PlayerPrefs.GetFloat(Company_CompanyMaintenanceCost);
                    float DataCompanyBuildingUpCost = PlayerPrefs.GetFloat(Company_CompanyBuildingUpCost);
                    float DataCompanyMACost = PlayerPrefs.GetFloat(Company_CompanyMACost);
                    float DataCompanyTotalEducation = PlayerPrefs.GetFloat(Company_CompanyTotalEducation);
                    float DataCompanyTotalDownload = PlayerPrefs.GetFloat(Company_CompanyTotalDownload);
                    float DataCompanyTotalMA = PlayerPrefs.GetFloat(Company_CompanyTotalMA);
                    int DataCompanyTheNumber_ActiveUser = PlayerPrefs.GetInt(Company_CompanyTheNumber_ActiveUser);
                    int DataCompanyTheNumber_Fan = PlayerPrefs.GetInt(Company_CompanyTheNumber_Fan);
                    int DataBuildingConstruction = PlayerPrefs.GetInt(Company_BuildingConstruction);
                    float DataBuildingConstructionTime = PlayerPrefs.GetFloat(Company_BuildingConstructionTime);
                    int DataCompanyStaffNumber = PlayerPrefs.GetInt(Company_CompanyStaffNumber);
                    int DataCompanyGameNumber = PlayerPrefs.GetInt(Company_CompanyGameNumber);


                    // The existing scene entry that receives block i. Its company object is
                    // created and attached to it below.
                    PlayerInformation PI = GroupManager.Instance.DataCompany[i];

                    // Profile images are applied only to the player's entry.
                    if (DataPlayerPlayer == 1)
                    {
                        PI.isPlayer = true;

                        PI.PlayerProfile = DataPlayerProfile;

                        // Profiles are stored 1-based, so profile 1 uses PlayerImage[0], and a
                        // stored profile must be at least 1. The logo number is used 0-based.
                        PI.PlayerMainScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[PI.PlayerProfile - 1];
                        PI.PlayerProfileScreenProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[PI.PlayerProfile - 1];
                        PI.CameraProfile.GetComponent<Image>().sprite = UIAnimationManager.Instance.PlayerImage[PI.PlayerProfile - 1];
                        PI.CompanyProfileScreenLogo.GetComponent<Image>().sprite = UIAnimationManager.Instance.CompanyLogo[DataPlayerCompanyLogo];
                    }

                    PI.PlayerName = DataPlayerName;
                    // Name and cash are restored for every entry, player or not.
                    PI.PlayerCash = DataPlayerCash;

                    if (DataDoIHaveCompany == 1)
                    {
                        // The company object comes from the pool and is parented under its owner
                        // without keeping its world position. It is then moved to the owner's
                        // world position.
                        GameObject CompanyObject = ObjectPool.Instance.PopFromPool("Company");

                        CompanyObject.transform.SetParent(PI.transform, worldPositionStays: false);

                        CompanyInformation CI = CompanyObject.GetComponent<CompanyInformation>();

                        #region Animation
                        // Links both ways: the company records its owner, the owner records its
                        // company, and GroupManager tracks the company for its animation list.
                        GroupManager.Instance.CarPersonAnimation.Add(CI);
                        CI.Owner = PI;
                        PI.MyCompany = CI;
                        #endregion

                        CompanyObject.transform.position = PI.transform.position;

                        // The pooled object is activated only after it has been parented and
                        // positioned.
                        CI.gameObject.SetActive(true);

                        PI.CompanyLogo = DataPlayerCompanyLogo;

                        // The logo number selects the logo sprite, the UI sprite and the brand
                        // image from three parallel arrays in UIAnimationManager.
                        PI.MyCompany.CompanyLogo = UIAnimationManager.Instance.CompanyLogo[PI.CompanyLogo];
                        PI.MyCompany.UI_CompanyLogo.sprite = UIAnimationManager.Instance.CompanyLogo[PI.CompanyLogo];
                        PI.MyCompany.CompanyBI = UIAnimationManager.Instance.CompanyBI[PI.CompanyLogo];
                        PI.MyCompany.CompanyName = DataCompanyName;
                        PI.MyCompany.BuildingNumber = DataBuilding_Number;
                        PI.MyCompany.CompanyCapital = DataCompanyCapital;
                        PI.MyCompany.CompanyCash = DataCompanyCash;
                        PI.MyCompany.CompanyRevenue = DataCompanyRevenue;
                        PI.MyCompany.CompanySubsidy = DataCompanySubsidy;
                        PI.MyCompany.CompanyAdCost = DataCompanyAdCost;
                        PI.MyCompany.CompanyStaffCost = DataCompanyStaffCost;
                        PI.MyCompany.CompanyMaintenanceCost = DataCompanyMaintenanceCost;
                        PI.MyCompany.CompanyBuildingUpCost = DataCompanyBuildingUpCost;
                        PI.MyCompany.CompanyMACost = DataCompanyMACost;
                        PI.MyCompany.CompanyTotalEducation = DataCompanyTotalEducation;
                        PI.MyCompany.CompanyTotalDownload = DataCompanyTotalDownload;
                        PI.MyCompany.CompanyTotalMA = DataCompanyTotalMA;
                        PI.MyCompany.TheNumber_ActiveUser = DataCompanyTheNumber_ActiveUser;
                        PI.MyCompany.TheNumber_Fan = DataCompanyTheNumber_Fan;
                        // BuildingNumber indexes Building, Building_Price and
                        // Building_MaintenanceCost, so each of these arrays needs at least
                        // BuildingNumber+1 entries.
                        PI.MyCompany.Building[PI.MyCompany.BuildingNumber].SetActive(true);
                        // The current price and upkeep come from the tables for the restored
                        // level, not from saved values.
                        PI.MyCompany.Current_Building_Price = PI.MyCompany.Building_Price[PI.MyCompany.BuildingNumber];
                        PI.MyCompany.Current_MaintenanceCost = PI.MyCompany.Building_MaintenanceCost[PI.MyCompany.BuildingNumber];

                        // A building under construction resumes with its saved remaining time
                        // minus the time away. Otherwise the company's result checks start at
                        // once.
                        if (DataBuildingConstruction == 1)
                        {

                            PI.MyCompany.NextBuilding_ConstrucTime = DataBuildingConstructionTime;
                            // The reset time is the construction time of the next level,
                            // BuildingNumber+1: at level 2 it reads Building_ConstructionTime[3].
                            // That array therefore needs an entry one past the current level.
                            PI.MyCompany.NextBuilding_ResetTime = PI.MyCompany.Building_ConstructionTime[PI.MyCompany.BuildingNumber + 1];

                            // Example: 600 seconds remaining and 250 seconds away leave 350. With
                            // 900 seconds away the value becomes -300 before Construction_Data
                            // runs.
                            PI.MyCompany.NextBuilding_ConstrucTime -= UpdateTime;

                            PI.MyCompany.Construction_Data();

                        }
                        else
                        {
                            PI.MyCompany.CompanyResultCheckingStart();
                        }

                        if (DataCompanyStaffNumber > 0)
                        {
                            // Staff are rebuilt in saved order and appended to CompanyStaff, so
                            // their indices match the team indices SaveAll stored for games.
                            for (int j = 0; j < DataCompanyStaffNumber; j++)
                            {
                                Company_StaffNumber = string.Format("{0}_{1}_Staff", Company_PlayerNumber, j);
                                Company_StaffisSpecialist = string.Format("{0}_{1}_Sspecial", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffName = string.Format("{0}_{1}_Sname", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffImageNumber = string.Format("{0}_{1}_Simage", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffSalary = string.Format("{0}_{1}_Ssalary", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffSkill_Dev = string.Format("{0}_{1}_Sdev", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffSkill_Design = string.Format("{0}_{1}_Sdes", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffSkill_ProductManagement = string.Format("{0}_{1}_Spm", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffSkill_Marketing = string.Format("{0}_{1}_Sm", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffisWorking = string.Format("{0}_{1}_Swork", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffisEducation = string.Format("{0}_{1}_Sedu", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffWhichSkill = string.Format("{0}_{1}_Seduskill", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffEducationTime = string.Format("{0}_{1}_Sedutime", Company_PlayerNumber, Company_StaffNumber);
                                Company_StaffWorkingTime = string.Format("{0}_{1}_worktime", Company_PlayerNumber, Company_StaffNumber);


                                // All of this staff member's keys are read before the pooled
                                // object is taken.
                                int DataStaffisSpecialist = PlayerPrefs.GetInt(Company_StaffisSpecialist);
                                string DataStaffName = PlayerPrefs.GetString(Company_StaffName);
                                int DataStaffImageNumber = PlayerPrefs.GetInt(Company_StaffImageNumber);
                                float DataSalary = PlayerPrefs.GetFloat(Company_StaffSalary);
                                float DataSkill_Dev = PlayerPrefs.GetFloat(Company_StaffSkill_Dev);
                                float DataSkill_Design = PlayerPrefs.GetFloat(Company_StaffSkill_Design);
                                float DataSkill_ProductManagement = PlayerPrefs.GetFloat(Company_StaffSkill_ProductManagement);
                                float DataSkill_Marketing = PlayerPrefs.GetFloat(Company_StaffSkill_Marketing);
                                int DataStaffisWorking = PlayerPrefs.GetInt(Company_StaffisWorking);
                                int DataStaffisEducation = PlayerPrefs.GetInt(Company_StaffisEducation);
                                int DataStaffWhichSkill = PlayerPrefs.GetInt(Company_StaffWhichSkill);
                                float DataStaffEducationTime = PlayerPrefs.GetFloat(Company_StaffEducationTime);
                                float DataStaffWorkingTime = PlayerPrefs.GetFloat(Company_StaffWorkingTime);


                                // A pooled staff object is added to the company list before its
                                // fields are filled in.
                                GameObject StaffObject = ObjectPool.Instance.PopFromPool("Staff");
                                StaffInformation SI = StaffObject.GetComponent<StaffInformation>();
                                PI.MyCompany.CompanyStaff.Add(SI);
                                StaffObject.SetActive(true);
                                if (DataStaffisSpecialist == 1)
                                {
                                    SI.isSpecialist = true;
                                }
                                SI.StaffName = DataStaffName;
                                SI.StaffImageNumber = DataStaffImageNumber;
                                SI.Salary = DataSalary;
                                // A specialist with a salary of zero takes the owner's profile
                                // image, and every other staff member uses
                                // StaffImage[StaffImageNumber].
                                if (SI.isSpecialist == true && SI.Salary == 0)
                                {
                                    SI.StaffImage = UIAnimationManager.Instance.PlayerImage[PI.PlayerProfile - 1];
                                }
                                else
                                {
                                    SI.StaffImage = UIAnimationManager.Instance.StaffImage[SI.StaffImageNumber];
                                }
                                SI.Skill_Dev = DataSkill_Dev;
                                SI.Skill_Design = DataSkill_Design;
                                SI.Skill_ProductManagement = DataSkill_ProductManagement;
                                SI.Skill_Marketing = DataSkill_Marketing;
                                // Working time is reduced by the time away. For the player's
                                // company, isWorking is recomputed after all companies have
                                // loaded.
                                if (DataStaffisWorking == 1)
                                {
                                    SI.isWorking = true;
                                    SI.WorkingTime = DataStaffWorkingTime;

                                    SI.WorkingTime -= UpdateTime;
                                }

                                // Training is resumed only for the player's company; other
                                // companies drop the stored training state.
                                if (DataStaffisEducation == 1)
                                {
                                    if (PI.isPlayer == true)
                                    {
                                        SI.isEducation = true;
                                        SI.WhichSkill = DataStaffWhichSkill;
                                        SI.EducationTime = DataStaffEducationTime;
                                        GroupManager.Instance.OnEducating.Add(SI);
                                        // EducationStart runs with the saved time, and the time
                                        // away is subtracted afterwards. The staff member also
                                        // joins OnEducating, which ScheduleNotification and
                                        // LoadOnlyTime read.
                                        SI.EducationStart(true);

                                        SI.EducationTime -= UpdateTime;
                                    }
                                }

                                SI.Event_StaffCost();
                            }


                        }

                        if (DataCompanyGameNumber > 0)
                        {
                            // Games are rebuilt after staff, because development teams are looked
                            // up by staff index.
                            for (int j = 0; j < DataCompanyGameNumber; j++)
                            {
                                Company_GameNumber = string.Format("{0}_{1}_MyGame", Company_PlayerNumber, j);
                                Company_GameName = string.Format("{0}_{1}_Gname", Company_PlayerNumber, Company_GameNumber);
                                Company_GameGenre = string.Format("{0}_{1}_Ggenre", Company_PlayerNumber, Company_GameNumber);
                                Company_GameisOnDevelopement = string.Format("{0}_{1}_Gondev", Company_PlayerNumber, Company_GameNumber);
                                Company_GameTimeToDevelpement = string.Format("{0}_{1}_Gtimeleftdev", Company_PlayerNumber, Company_GameNumber);
                                Company_GameTimeToDevelpement_Setting = string.Format("{0}_{1}_Gtimeleftrefresh", Company_PlayerNumber, Company_GameNumber);
                                Company_GameisActiveFan = string.Format("{0}_{1}_Gisactivefan", Company_PlayerNumber, Company_GameNumber);
                                Company_GameOutofFan = string.Format("{0}_{1}_outoffan", Company_PlayerNumber, Company_GameNumber);
                                Company_GameisInfluenceMarketing = string.Format("{0}_{1}_Gisinfluence", Company_PlayerNumber, Company_GameNumber);
                                Company_GameReview = string.Format("{0}_{1}_Greview", Company_PlayerNumber, Company_GameNumber);
                                Company_GameRetention = string.Format("{0}_{1}_Gretention", Company_PlayerNumber, Company_GameNumber);
                                Company_GameARPU = string.Format("{0}_{1}_Garpu", Company_PlayerNumber, Company_GameNumber);
                                Company_GameCPI_Design = string.Format("{0}_{1}_Gcpides", Company_PlayerNumber, Company_GameNumber);
                                Company_GameCPI_Marketer = string.Format("{0}_{1}_Gcpim", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDownload = string.Format("{0}_{1}_Gdownload", Company_PlayerNumber, Company_GameNumber);
                                Company_GameRevenue = string.Format("{0}_{1}_Grevenue", Company_PlayerNumber, Company_GameNumber);
                                Company_GameTotalCost = string.Format("{0}_{1}_Gtotalcost", Company_PlayerNumber, Company_GameNumber);
                                Company_GameTheNumber_ActiveUser = string.Format("{0}_{1}_Gactiveuser", Company_PlayerNumber, Company_GameNumber);
                                Company_GameisActiveUserOn = string.Format("{0}_{1}_Gisactiveuseron", Company_PlayerNumber, Company_GameNumber);
                                Company_GameisOnAdCampaign = string.Format("{0}_{1}_Gisonadcampaign", Company_PlayerNumber, Company_GameNumber);
                                Company_GameAdBudget = string.Format("{0}_{1}_Gadbudget", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDailyAdBudget = string.Format("{0}_{1}_Gdailybudget", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDev1 = string.Format("{0}_{1}_gdodev1", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDev2 = string.Format("{0}_{1}_gdodev2", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDes1 = string.Format("{0}_{1}_gdodes1", Company_PlayerNumber, Company_GameNumber);
                                Company_GameDes2 = string.Format("{0}_{1}_gdodes2", Company_PlayerNumber, Company_GameNumber);
                                Company_GamePm1 = string.Format("{0}_{1}_gdopm1", Company_PlayerNumber, Company_GameNumber);
                                Company_GamePm2 = string.Format("{0}_{1}_gdopm2", Company_PlayerNumber, Company_GameNumber);
                                Company_GameMarketer1 = string.Format("{0}_{1}_gdomarketer1", Company_PlayerNumber, Company_GameNumber);
                                Company_GameMarketer2 = string.Format("{0}_{1}_gdomarketer2", Company_PlayerNumber, Company_GameNumber);

                                string DataGameName = PlayerPrefs.GetString(Company_GameName);
                                string DataGameGenre = PlayerPrefs.GetString(Company_GameGenre);
                                int DataGameisOnDevelopement = PlayerPrefs.GetInt(Company_GameisOnDevelopement);
                                float DataGameTimeToDevelpement = PlayerPrefs.GetFloat(Company_GameTimeToDevelpement);
                                float DataGameTimeToDevelpement_Setting = PlayerPrefs.GetFloat(Company_GameTimeToDevelpement_Setting);
                                int DataGameisOnAdCampaign = PlayerPrefs.GetInt(Company_GameisOnAdCampaign);
                                int DataGameisActiveFan = PlayerPrefs.GetInt(Company_GameisActiveFan);
                                int DataGameOutofFan = PlayerPrefs.GetInt(Company_GameOutofFan);
                                int DataGameisInfluenceMarketing = PlayerPrefs.GetInt(Company_GameisInfluenceMarketing);
                                int DataGameisActiveUserOn = PlayerPrefs.GetInt(Company_GameisActiveUserOn);
                                float DataGameReview = PlayerPrefs.GetFloat(Company_GameReview);
                                float DataGameRetention = PlayerPrefs.GetFloat(Company_GameRetention);
                                float DataGameARPU = PlayerPrefs.GetFloat(Company_GameARPU);
                                float DataGameCPI_Design = PlayerPrefs.GetFloat(Company_GameCPI_Design);
                                float DataGameCPI_Marketer = PlayerPrefs.GetFloat(Company_GameCPI_Marketer);
                                int DataGameDownload = PlayerPrefs.GetInt(Company_GameDownload);
                                float DataGameRevenue = PlayerPrefs.GetFloat(Company_GameRevenue);
                                float DataGameTotalCost = PlayerPrefs.GetFloat(Company_GameTotalCost);
                                int DataGameTheNumber_ActiveUser = PlayerPrefs.GetInt(Company_GameTheNumber_ActiveUser);
                                float DataGameAdBudget = PlayerPrefs.GetFloat(Company_GameAdBudget);
                                float DataGameDailyAdBudget = PlayerPrefs.GetFloat(Company_GameDailyAdBudget);
                                // Team slots default to -1 when no key was stored, which means no
                                // one fills that slot.
                                int DataGameDev1 = PlayerPrefs.GetInt(Company_GameDev1, -1);
                                int DataGameDev2 = PlayerPrefs.GetInt(Company_GameDev2, -1);
                                int DataGameDes1 = PlayerPrefs.GetInt(Company_GameDes1, -1);
                                int DataGameDes2 = PlayerPrefs.GetInt(Company_GameDes2, -1);
                                int DataGamePm1 = PlayerPrefs.GetInt(Company_GamePm1, -1);
                                int DataGamePm2 = PlayerPrefs.GetInt(Company_GamePm2, -1);
                                int DataGameMarketer1 = PlayerPrefs.GetInt(Company_GameMarketer1, -1);
                                int DataGameMarketer2 = PlayerPrefs.GetInt(Company_GameMarketer2, -1);

                                // Each game is linked to its company and appended to CompanyGame
                                // in saved order.
                                GameObject GameCard = ObjectPool.Instance.PopFromPool("Game");
                                GameInformation GI = GameCard.GetComponent<GameInformation>();
                                GI.MyCompany = PI.MyCompany;
                                PI.MyCompany.CompanyGame.Add(GI);
                                GameCard.SetActive(true);
                                GI.GameName = DataGameName;
                                GI.GameGenre = DataGameGenre;

                                // These stats are copied for every game before the state branches
                                // below.
                                GI.OutofFan = DataGameOutofFan;
                                GI.AdBudget = DataGameAdBudget;
                                GI.DailyAdBudget = DataGameDailyAdBudget;
                                GI.Review = DataGameReview;
                                GI.Retention = DataGameRetention;
                                GI.ARPU = DataGameARPU;
                                GI.CPI_Design = DataGameCPI_Design;
                                GI.CPI_Marketer = DataGameCPI_Marketer;
                                GI.Download = DataGameDownload;
                                GI.Revenue = DataGameRevenue;
                                GI.TotalCost = DataGameTotalCost;
                                GI.TheNumber_ActiveUser = DataGameTheNumber_ActiveUser;

                                // For a game still in development, every company's game gets its
                                // timers, team and a DevelopementStart call, and the player's
                                // games also join OnDeveloping.
                                if (DataGameisOnDevelopement == 1)
                                {
                                    // Only the player's developing games are tracked in
                                    // OnDeveloping, which feeds the reminders and the resume
                                    // countdown. LoadOnlyTime counts other companies' games down
                                    // through CompanyGame.
                                    if (PI.isPlayer)
                                    {
                                        GroupManager.Instance.OnDeveloping.Add(GI);
                                        GroupManager.Instance.CheckList();
                                    }

                                    GI.TimeToDevelpement = DataGameTimeToDevelpement;
                                    GI.TimeToDevelpement_Setting = DataGameTimeToDevelpement_Setting;

                                    // Indices are resolved against the staff list of the player's
                                    // company, so GroupManager.Instance.Player.MyCompany must
                                    // already be a company whose staff were loaded in saved order.
                                    // Slots are stored only for the player's games.
                                    if (DataGameDev1 != -1)
                                    {
                                        GI.Dev1 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameDev1];
                                    }
                                    if (DataGameDev2 != -1)
                                    {
                                        GI.Dev2 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameDev2];
                                    }
                                    if (DataGameDes1 != -1)
                                    {
                                        GI.Designer1 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameDes1];
                                    }
                                    if (DataGameDes2 != -1)
                                    {
                                        GI.Designer2 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameDes2];
                                    }
                                    if (DataGamePm1 != -1)
                                    {
                                        GI.PM1 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGamePm1];
                                    }
                                    if (DataGamePm2 != -1)
                                    {
                                        GI.PM2 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGamePm2];
                                    }
                                    if (DataGameMarketer1 != -1)
                                    {
                                        GI.Marketer1 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameMarketer1];
                                    }
                                    if (DataGameMarketer2 != -1)
                                    {
                                        GI.Marketer2 = GroupManager.Instance.Player.MyCompany.CompanyStaff[DataGameMarketer2];
                                    }

                                    // The time away is subtracted after the timers and team are
                                    // set, just before development restarts. For example, 3000
                                    // seconds left and 1200 away give 1800.
                                    GI.TimeToDevelpement -= UpdateTime;

                                    GI.DevelopementStart();
                                }
                                else
                                {
                                    // Released games join the ranking list and resume their
                                    // campaign, fan, influence and active-user effects through the
                                    // start methods used during play.
                                    GroupManager.Instance.RankGame.Add(GI);

                                    if (DataGameisOnAdCampaign == 1)
                                    {
                                        // The ad budgets were assigned above, before the campaign
                                        // restarts.
                                        GI.ActiveAdCampaign();
                                    }

                                    if (DataGameisActiveFan == 1)
                                    {
                                        GI.ActiveFan();
                                    }

                                    if (DataGameisInfluenceMarketing == 1)
                                    {
                                        // Influence payout for the time away. If the effect
                                        // outlasts the absence, a share in proportion to the time
                                        // away is paid. Otherwise every pending subscriber is paid
                                        // and the effect ends.
                                        if (AdManager.Instance.FreeReview.FreeReview_On_GameObject.FreeReview_On > UpdateTime)
                                        {
                                            // Subscriber is divided by the float remaining time,
                                            // so the rate keeps its fraction until the int cast.
                                            // Example: 1000 subscribers, 600 seconds left and 120
                                            // away pay 1000/600*120 = 200, which leaves 800 over
                                            // 480 seconds at the same rate. Small pools can round
                                            // down to 0: 7 subscribers, 600 seconds and 50 away
                                            // pay nothing, although the remaining time still
                                            // drops.
                                            int UpdateTime_SubscriberData = (int)(AdManager.Instance.Subscriber / AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On * UpdateTime);

                                            // Each payout adds the paid count to the game's and
                                            // the company's downloads and active users, and count
                                            // times ARPU to revenue and cash. For example, 200 at
                                            // an ARPU of 0.5 adds 100.
                                            GI.Download += UpdateTime_SubscriberData;

                                            GI.MyCompany.CompanyTotalDownload += UpdateTime_SubscriberData;

                                            GI.Revenue += (UpdateTime_SubscriberData * GI.ARPU);
                                            GI.MyCompany.CompanyCash += (UpdateTime_SubscriberData * GI.ARPU);
                                            GI.MyCompany.CompanyRevenue += (UpdateTime_SubscriberData * GI.ARPU);
                                            TranslateManager.Instance.Player_Asset_Information();

                                            GI.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                                            GI.MyCompany.TheNumber_ActiveUser += UpdateTime_SubscriberData;

                                            TranslateManager.Instance.Player_User_Fan();

                                            // The paid share leaves the pool, and the effect's
                                            // remaining time is reduced by the time away.
                                            AdManager.Instance.Subscriber -= UpdateTime_SubscriberData;

                                            AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On -= UpdateTime;

                                            // The effect stays on for this game, so LoadOnlyTime
                                            // keeps paying it after later pauses.
                                            AdManager.Instance.FreeReviewEffect_On = true;

                                            // WhichGame records the game that receives the payout,
                                            // and LoadOnlyTime pays to it.
                                            AdManager.Instance.WhichGame = GI;
                                            GI.InfluenceMarketing();
                                        }
                                        else
                                        {
                                            // The effect expired while away: every pending
                                            // subscriber becomes a download, the pool is emptied,
                                            // the timer is reset to FreeReview_On_Reset and the
                                            // game's influence flag is cleared.
                                            int UpdateTime_SubscriberData = AdManager.Instance.Subscriber;

                                            GI.Download += AdManager.Instance.Subscriber;
                                            GI.MyCompany.CompanyTotalDownload += UpdateTime_SubscriberData;

                                            GI.Revenue += UpdateTime_SubscriberData * GI.ARPU;
                                            GI.MyCompany.CompanyCash += UpdateTime_SubscriberData * GI.ARPU;
                                            GI.MyCompany.CompanyRevenue += UpdateTime_SubscriberData * GI.ARPU;
                                            TranslateManager.Instance.Player_Asset_Information();

                                            GI.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                                            GI.MyCompany.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                                            TranslateManager.Instance.Player_User_Fan();

                                            GI.isInfluenceMarketing = false;

                                            AdManager.Instance.Subscriber = 0;

                                            AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On = AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On_Reset;

                                            AdManager.Instance.FreeReviewEffect_On = false;
                                        }
                                    }
                                    if (DataGameisActiveUserOn == 1)
                                    {
                                        GI.ActiveUser();
                                    }
                                }
                            }
                        }
                    }

                    // CheckLastGame runs for every non-player entry, so each of those entries
                    // needs a company, either restored above or already present.
                    if (PI.isPlayer == false)
                    {
                        PI.MyCompany.CheckLastGame();
                    }
                }



                #endregion

                // A project that was not launched is not saved, so only the teams of the games in
                // development are working.
                for (int i = 0; i < GroupManager.Instance.Player.MyCompany.CompanyStaff.Count; i++)
                {
                    GroupManager.Instance.Player.MyCompany.CompanyStaff[i].isWorking = false;
                }
                // A person on two developing games is simply set to working twice. Staff on no
                // developing game stay idle even if they were saved as working.
                for (int i = 0; i < GroupManager.Instance.OnDeveloping.Count; i++)
                {
                    GameInformation Developing = GroupManager.Instance.OnDeveloping[i];
                    // All eight team slots are checked; empty slots are null and skipped.
                    foreach (StaffInformation Member in new[] { Developing.Dev1, Developing.Dev2, Developing.Designer1, Developing.Designer2, Developing.PM1, Developing.PM2, Developing.Marketer1, Developing.Marketer2 })
                    {
                        if (Member != null) { Member.isWorking = true; }
                    }
                }

                LoadingFloat = 0.85f;
                LoadingBar.fillAmount = LoadingFloat;

                TranslateManager.Instance.MA_Rest();
                yield return new WaitForSeconds(1f);



                // From here on, the pause and quit handlers may save.
                DataLoadFinished = true;

                AcheivementManager.Instance.RedAlarmCheck();

                //무료 리뷰 
                AdManager.Instance.CountDown_FreeReview();
                //보조금
                AdManager.Instance.CountDown_Subsidy();

                // The market checks run in both branches, once loading is marked finished.
                MarketManager.Instance.CheckMarketShare();
                MarketManager.Instance.LoginToGlobalMarket();
            }
            else
            {
                // Fresh start: no keys are read. The bar jumps to 0.45, the tutorial guide opens
                // and a two-second wait follows.
                LoadingFloat = 0.45f;
                LoadingBar.fillAmount = LoadingFloat;

                // Opens the guide with whatever TutorialNumber the manager already holds, since
                // nothing was loaded.
                TutorialManager.Instance.GuideImage_Open();

                yield return new WaitForSeconds(2f);

                DataLoadFinished = true;

                MarketManager.Instance.CheckMarketShare();
                MarketManager.Instance.LoginToGlobalMarket();
            }
            // After this frame the loop condition is false, and the coroutine continues below.
            yield return null;
        }

        // While isNew is still true, both ad cooldowns are set to 600 seconds (10 minutes) and
        // their countdowns started.
        if (Instance.isNew)
        {
            //무료 리뷰 10분
            AdManager.Instance.FreeReviewAdTime = 600;
            //보조금 10분
            AdManager.Instance.SubsidyAdTime = 600;

            AdManager.Instance.CountDown_FreeReview();
            AdManager.Instance.CountDown_Subsidy();

        }


        // The bar reaches 1 and the loading screen is hidden in the same frame.
        LoadingFloat = 1;
        LoadingBar.fillAmount = LoadingFloat;


        LoadingScene.SetActive(false);


        // Returning players only: the free-cash offer, the banner and the version check.
        if (!isNew)
        {
            AcheivementManager.Instance.ShowFreeCashforNewUser();

            if (!IAPManager.Instance.isNoAdUser)
            {
                // The banner is shown only while the no-ads purchase flag is off.
                AdManager.Instance.ShowBanner();
            }

            // Version holds the version from the last save. When it differs from the running app,
            // each of the player's games in development is left with 0.01 seconds of development
            // time, and all working staff are set idle.
            if (Version != Application.version)
            {
                for (int i = 0; i < GroupManager.Instance.Player.MyCompany.CompanyGame.Count; i++)
                {
                    if (GroupManager.Instance.Player.MyCompany.CompanyGame[i].isOnDevelopement)
                        GroupManager.Instance.Player.MyCompany.CompanyGame[i].TimeToDevelpement = 0.01f;
                }

                //보정작업

                for (int i = 0; i < GroupManager.Instance.Player.MyCompany.CompanyStaff.Count; i++)
                {
                    if (GroupManager.Instance.Player.MyCompany.CompanyStaff[i].isWorking == true)
                        GroupManager.Instance.Player.MyCompany.CompanyStaff[i].isWorking = false;
                }
            }

        }
    }


    /// <summary>
    /// Applies UpdateTime to the live objects after a resume, without reloading anything:
    /// construction timers of every company, development timers of every game, training timers and
    /// the influence-marketing payout. It must run after UpdateTime has been recomputed, and it
    /// ends by showing the short pause overlay.
    /// </summary>
    public void LoadOnlyTime()
    {
        #region 회사 건설
        for (int i = 0; i < GroupManager.Instance.DataCompany.Count; i++)
        {
            // Slots without a company are skipped.
            if (GroupManager.Instance.DataCompany[i].MyCompany == null)
            {
                continue;
            }
            if (GroupManager.Instance.DataCompany[i].MyCompany.isOnConstruction)
            {
                // Construction timers of every company, the player's included, lose the time away.
                GroupManager.Instance.DataCompany[i].MyCompany.NextBuilding_ConstrucTime -= UpdateTime;
            }
            #endregion

            #region 게임 개발
            // The player's games in development are in OnDeveloping, counted down below.
            for (int j = 0; j < GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame.Count; j++)
            {
                // Leaving out the player's games here keeps their time from being taken off twice.
                if (GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[j].isOnDevelopement && !GroupManager.Instance.DataCompany[i].isPlayer)
                {
                    GroupManager.Instance.DataCompany[i].MyCompany.CompanyGame[j].TimeToDevelpement -= UpdateTime;
                }
            }
            #endregion
        }

        #region 종업원 교육
        //Staff Education
        for (int i = 0; i < GroupManager.Instance.OnEducating.Count; i++)
        {
            // Only staff in OnEducating are counted down, and LoadAll fills that list only for the
            // player's company.
            GroupManager.Instance.OnEducating[i].EducationTime -= UpdateTime;
        }
        #endregion

        #region 게임 개발
        //Game Developement
        for (int i = 0; i < GroupManager.Instance.OnDeveloping.Count; i++)
        {
            // The player's developing games lose the time away here.
            GroupManager.Instance.OnDeveloping[i].TimeToDevelpement -= UpdateTime;
        }
        #endregion

        #region 전단지 구독자 지급
        // Pays out influence marketing for the time away by the same rule as LoadAll, to the game
        // recorded in WhichGame.
        if (AdManager.Instance.FreeReviewEffect_On)
        {
            if (AdManager.Instance.FreeReview.FreeReview_On_GameObject.FreeReview_On > UpdateTime)
            {
                // Example: 800 pending over 480 seconds with 60 away pays 800/480*60 = 100.
                int UpdateTime_SubscriberData = (int)(AdManager.Instance.Subscriber / AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On * UpdateTime);

                AdManager.Instance.WhichGame.Download += UpdateTime_SubscriberData;

                AdManager.Instance.WhichGame.MyCompany.CompanyTotalDownload += UpdateTime_SubscriberData;

                AdManager.Instance.WhichGame.Revenue += (UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU);
                AdManager.Instance.WhichGame.MyCompany.CompanyCash += (UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU);
                AdManager.Instance.WhichGame.MyCompany.CompanyRevenue += (UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU);
                TranslateManager.Instance.Player_Asset_Information();

                AdManager.Instance.WhichGame.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                AdManager.Instance.WhichGame.MyCompany.TheNumber_ActiveUser += UpdateTime_SubscriberData;

                TranslateManager.Instance.Player_User_Fan();

                // After the payout, 700 remain over 420 seconds, so the per-second rate stays the
                // same.
                AdManager.Instance.Subscriber -= UpdateTime_SubscriberData;

                AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On -= UpdateTime;
            }
            else
            {
                // The effect ended while away: every pending subscriber is paid, the pool is
                // emptied and the effect is switched off.
                int UpdateTime_SubscriberData = AdManager.Instance.Subscriber;

                AdManager.Instance.WhichGame.Download += UpdateTime_SubscriberData;
                AdManager.Instance.WhichGame.MyCompany.CompanyTotalDownload += UpdateTime_SubscriberData;

                AdManager.Instance.WhichGame.Revenue += UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU;
                AdManager.Instance.WhichGame.MyCompany.CompanyCash += UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU;
                AdManager.Instance.WhichGame.MyCompany.CompanyRevenue += UpdateTime_SubscriberData * AdManager.Instance.WhichGame.ARPU;
                TranslateManager.Instance.Player_Asset_Information();

                AdManager.Instance.WhichGame.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                AdManager.Instance.WhichGame.MyCompany.TheNumber_ActiveUser += UpdateTime_SubscriberData;
                TranslateManager.Instance.Player_User_Fan();

                AdManager.Instance.WhichGame.isInfluenceMarketing = false;

                AdManager.Instance.Subscriber = 0;
                AdManager.Instance.FreeReviewEffect_On = false;

                // Here the timer is reduced by the time away, which is at least as large as what
                // was left, so it ends at or below 0.
                AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On -= UpdateTime;
            }
        }
        #endregion

        // Shows the one-second overlay once the timers are updated.
        PauseLoadingActive();
    }

    /// <summary>
    /// Shows PauseLoading, starts its rotation coroutine by name and schedules PauseStop one second
    /// later with Invoke. Invoke also finds the method by its name string.
    /// </summary>
    public void PauseLoadingActive()
    {
        PauseLoading.SetActive(true);
        PauseLoading.GetComponent<EffectManager>().StartCoroutine("Rotate");
        Invoke("PauseStop", 1f);
    }

    private void PauseStop()
    {
        PauseLoading.SetActive(false);
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns. Neither direction does anything until LoadAll has finished.
    /// </summary>
    public void OnApplicationPause(bool isPaused)
    {
        if (DataLoadFinished)
        {
            if (isPaused)
            {
                // Remembered so the next resume knows a pause was handled.
                onPaused = true;

                // Saves first and then stores the timestamp, so the next launch or resume measures
                // the time away from this moment.
                if (IWanttoReset != 1)
                {
                    SaveAll();

                    // The same formula as in Start, so the stored and later readings subtract
                    // cleanly.
                    System.TimeSpan unixTime = System.DateTime.Now.ToLocalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
                    int tsunixtime = (int)unixTime.TotalSeconds;

                    // Read again by Start on the next launch or by the resume branch below.
                    PlayerPrefs.SetInt("BeforeQuitDate", tsunixtime);

                    // Cancelled before scheduling, so the ids counted from 0 replace the previous
                    // set.
                    CancelAllNotification();
                    ScheduleNotification();
                }
            }
            else
            {
                if (onPaused)
                {
                    onPaused = false;

                    // A resume with no stored time skips the catch-up.
                    if (PlayerPrefs.GetInt("BeforeQuitDate") != 0)
                    {
                        System.TimeSpan unixTime = System.DateTime.Now.ToLocalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
                        UpdateTime = (int)unixTime.TotalSeconds - PlayerPrefs.GetInt("BeforeQuitDate");


                        // Gaps under 10 seconds are ignored: an 8-second switch leaves every timer
                        // unchanged, while 45 seconds away takes 45 off each.
                        if (UpdateTime >= 10f)
                        {
                            LoadOnlyTime();
                        }

                    }
                }

                //Tenjin
                BaseTenjin instance = Tenjin.getInstance("YOUR_TENJIN_API_KEY");
                // Reopens the Tenjin session on every resume after loading, whether or not the
                // catch-up ran.
                instance.Connect();

                // Reports an app activation to Facebook, and initialises the SDK first when
                // needed.
                if (FB.IsInitialized)
                {
                    FB.ActivateApp();
                }
                else
                {
                    // When the SDK is not ready, the activation is sent from the init callback; no
                    // hide handler is passed here.
                    FB.Init(() =>
                    {
                        FB.ActivateApp();
                    }, null);
                }

                // Reminders are dropped once the player is back.
                CancelAllNotification();
            }
        }
    }

    /// <summary>
    /// On quit after loading: saves and stores the quit time when IWanttoReset is 0, or stores the
    /// reset value when it is 1. Any other value does neither.
    /// </summary>
    public void OnApplicationQuit()
    {
        if (DataLoadFinished)
        {
            if (IWanttoReset == 0)
            {
                SaveAll();

                System.TimeSpan unixTime = System.DateTime.Now.ToLocalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime();
                int tsunixtime = (int)unixTime.TotalSeconds;

                PlayerPrefs.SetInt("BeforeQuitDate", tsunixtime);
                // Writes PlayerPrefs to storage before the app exits.
                PlayerPrefs.Save();

                CancelAllNotification();
                ScheduleNotification();
            }

            if (IWanttoReset == 1)
            {
                // In this case the reset value is the only thing written.
                PlayerPrefs.SetInt("IWanttoReset", IWanttoReset);
            }
        }
    }

    #region FB
    /// <summary>
    /// Callback for FB.Init. On success it reports an app activation; otherwise it logs a debug
    /// message, which Start has already silenced.
    /// </summary>
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Facebook SDK callback: freezes game time while the SDK hides the game and restores normal
    /// speed when the game is shown again.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }

        else
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Logs the generic rewarded-video event with an RV count of 1. Each RV_ method below calls it
    /// after logging its own event, so one rewarded view records two events.
    /// </summary>
    public void RewardedVideo()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RewardedVideo";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RewardedVideo", null, tutParams);
    }
    /// <summary>
    /// Same pattern for interstitial ads, with an IS count of 1 and no second event.
    /// </summary>
    public void Interstitial()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "Interstitial";
        tutParams["IS"] = 1;
        FB.LogAppEvent("Interstitial", null, tutParams);
    }
    /// <summary>
    /// Rewarded-video events: each logs its own event name, repeats that name in the Name parameter
    /// with RV set to 1, and then logs the generic RewardedVideo event.
    /// </summary>
    public void UserNameChangedEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_UserNameChanged";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_UserNameChanged", null, tutParams);
        RewardedVideo();
    }
    public void UserProfileChangedEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_UserProfileChangedEvent";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_UserProfileChangedEvent", null, tutParams);
        RewardedVideo();
    }
    public void CompanyNameChangedEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_CompanyNameChangedEvent";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_CompanyNameChangedEvent", null, tutParams);
        RewardedVideo();
    }
    public void CompanyLogoChangedEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_CompanyLogoChangedEvent";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_CompanyLogoChangedEvent", null, tutParams);
        RewardedVideo();
    }
    public void InfluenceMarketingEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_InfluenceMarketing";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_InfluenceMarketing", null, tutParams);
        RewardedVideo();
    }
    public void SubsidyEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_Subsidy";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_Subsidy", null, tutParams);
        RewardedVideo();
    }
    public void BuildingEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_Building";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_Building", null, tutParams);
        RewardedVideo();
    }
    public void GameDevelopeEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_GameDevelope";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_GameDevelope", null, tutParams);
        RewardedVideo();
    }
    public void StaffEducationEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_StaffEducation";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_StaffEducation", null, tutParams);
        RewardedVideo();
    }
    public void HeadHunterEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_HeadHunter";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_HeadHunter", null, tutParams);
        RewardedVideo();
    }
    public void StaffRetryEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "RV_StaffRetry";
        tutParams["RV"] = 1;
        FB.LogAppEvent("RV_StaffRetry", null, tutParams);
        RewardedVideo();
    }

    /// <summary>
    /// Counter events: each logs a TheNumber_ event with a count parameter of 1.
    /// </summary>
    public void MenuButtonClickEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "ISSlot_MenuButton";
        tutParams["ISSlot"] = 1;
        FB.LogAppEvent("TheNumber_ISSlotButton", null, tutParams);
    }
    public void UpgradeBuilding()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "UpgradeBuilding";
        tutParams["Building"] = 1;
        FB.LogAppEvent("TheNumber_UpgradeBuilding", null, tutParams);
    }
    public void HireStaffEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "HireStaffEvent";
        tutParams["Staff"] = 1;
        FB.LogAppEvent("TheNumber_HireStaff", null, tutParams);
    }
    public void DevelopedGameEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "DevelopedGameEvent";
        tutParams["DevelopedGame"] = 1;
        FB.LogAppEvent("TheNumber_DevelopedGame", null, tutParams);
    }
    public void EducateStaffEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = "EducateStaffEvent";
        tutParams["EducateStaff"] = 1;
        FB.LogAppEvent("TheNumber_EducateStaff", null, tutParams);
    }
    /// <summary>
    /// Name events send the chosen text itself as the Name parameter, read from the player's data
    /// when called.
    /// </summary>
    public void PlayerNameEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = GroupManager.Instance.Player.PlayerName;
        tutParams["UserName"] = 1;
        FB.LogAppEvent("Name_PlayerNameEvent", null, tutParams);
    }
    /// <summary>
    /// Reads MyCompany.CompanyName, so the player must own a company when this is called.
    /// </summary>
    public void CompanyNameEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = GroupManager.Instance.Player.MyCompany.CompanyName;
        tutParams["CompanyName"] = 1;
        FB.LogAppEvent("Name_CompanyNameEvent", null, tutParams);
    }
    /// <summary>
    /// Takes the game name from the caller rather than from stored data.
    /// </summary>
    public void GameNameEvent(string GameName)
    {
        var tutParams = new Dictionary<string, object>();
        tutParams["Name"] = GameName;
        tutParams["CompanyName"] = 1;
        FB.LogAppEvent("Name_GameNameEvent", null, tutParams);
    }
    /// <summary>
    /// Uses the SDK's predefined tutorial-completion event and parameter names, and sends Success
    /// as the string "1".
    /// </summary>
    public void CompletedTutorialEvent()
    {
        var tutParams = new Dictionary<string, object>();
        tutParams[AppEventParameterName.ContentID] = "Tutorial";
        tutParams[AppEventParameterName.Description] = "Tutorial Finished";
        tutParams[AppEventParameterName.Success] = "1";

        FB.LogAppEvent(AppEventName.CompletedTutorial, null, tutParams);
    }
    #endregion

}
