using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One class serves many kinds of buttons, and each instance fills in only the fields its wired
/// handlers touch. A handler needs every field it reads to be assigned. For example, CancelAlarm
/// reads PlayerName for alarms 0 and 2 and Close for alarms 1 and 3.
/// </summary>
public class ButtonEvent : MonoBehaviour
{
    [Header("Tutorial UI")]
    public bool isGreetingFinished;
    /// <summary>
    /// Used two ways: as a Button whose interactable flag the invest and ad-budget sliders switch
    /// on and off, and as the carrier of another ButtonEvent that receives the chosen profile or
    /// logo number before a confirm alarm opens.
    /// </summary>
    public Button ButtonInteracitve;
    public Button ButtonInteracitve2;
    /// <summary>
    /// Other ButtonEvent rows whose Player_ProfileSkill is called when the profile panel opens, so
    /// each row shows the current skill values.
    /// </summary>
    public List<ButtonEvent> ProfileSkill = new List<ButtonEvent>();
    /// <summary>
    /// Indexed by the company's BuildingNumber in Company_ConstructOpen and by BuildingNumber - 1
    /// in ButtonEvent_Asset_Building, so the list needs an entry for each building number that can
    /// occur.
    /// </summary>
    public List<GameObject> BuildingImage = new List<GameObject>();
    /// <summary>
    /// Tutorial guide objects. Game_DevelopementMove matches guides 1 to 5 with project pages 1 to
    /// 5, and some other handlers use TutorialGuide1 alone.
    /// </summary>
    public GameObject TutorialGuide1;
    public GameObject TutorialGuide2;
    public GameObject TutorialGuide3;
    public GameObject TutorialGuide4;
    public GameObject TutorialGuide5;

    [Header("Player UI")]
    public InputField PlayerName;
    /// <summary>
    /// Its value scales a cash amount. At value 0.4 and 10,000 cash, the invest handlers move 4,000
    /// and the budget handler offers 4,000.
    /// </summary>
    public Slider ChangeAssetSlider;
    /// <summary>
    /// OpenUI and Close are the objects a handler shows and hides. Close is usually the panel or
    /// alarm that the button sits in.
    /// </summary>
    public GameObject OpenUI;
    /// <summary>
    /// Holds a profile image index or a company logo index, depending on the button. It goes to
    /// Check_PlayerImage or Check_CompanyLogo, or is stored on AdManager until a rewarded video
    /// finishes.
    /// </summary>
    public int PlayerProfileNumber;
    /// <summary>
    /// The staff record shown or acted on by this button: a profile choice, a recruit to hire, a
    /// staff member to fire or train.
    /// </summary>
    public StaffInformation ProfileInformation;
    public Text Skill_Dev;
    public Text Skill_Design;
    public Text Skill_ProductManagement;
    public Text Skill_Marekting;

    [Header("Company UI")]
    public int CompanyInformation_Number;
    public GameObject Close;
    /// <summary>
    /// The market row whose TradingCompany is bought by MA_BuyingCompany.
    /// </summary>
    public UIObjectMA WhichMA;
   
    [Header("Game UI")]
    public UIObjectBar MyStaff;
    /// <summary>
    /// The shared project being assembled. Game_TeamOpen hands the same reference to every staff
    /// row it creates, so selections on those rows all write into this one object.
    /// </summary>
    public GameInformation GameOnDevelopement;
    public NewProjectPoint Estimating;
    public Image NewStaff;
    public Text NewStaffSkill;
    /// <summary>
    /// Slot key, one of Dev1, Dev2, Designer1, Designer2, PM1, PM2, Marketer1 or Marketer2, matched
    /// by Game_TeamOpen and Game_TeamExclude. ButtonEvent_MyLanguage reuses it as the language
    /// value.
    /// </summary>
    public string WhichTeam;

    /// <summary>
    /// Direction for Game_DevelopementMove: true steps to the next project page, false to the
    /// previous one.
    /// </summary>
    public bool isRight;
    /// <summary>
    /// Alarm id passed to AlarmManager. CancelAlarm also switches on it to restore or hide the
    /// matching UI.
    /// </summary>
    public int AlarmNumber;

    [Header("Shake Effect Information")]
    public ButtonEvent ShakeEffect;
    public EffectManager Round1;
    public EffectManager Round2;
    public EffectManager Round3;


    /// <summary>
    /// Rotation written back when a shake ends. It is set in the inspector and never captured by
    /// Shake.
    /// </summary>
    public Quaternion originRotation;

    /// <summary>
    /// Position and rotation captured by Shake at its start. Each shake frame jitters around them.
    /// </summary>
    public Vector3 ShakingPosition;
    public Quaternion ShakingRotation;
    /// <summary>
    /// Start amplitude and the amount it drops per frame. With the defaults a shake lasts 0.1 /
    /// 0.005 = 20 frames.
    /// </summary>
    public float shakeStrength = 0.1f;
    public float shakeDecay = 0.005f;

    private float shake_decay;
    /// <summary>
    /// Current amplitude of the running shake. ShakeIt counts it down and stops once it is no
    /// longer above zero.
    /// </summary>
    private float shake_intensity;


    /// <summary>
    /// ShopCheck, CheckHelp, CancelHelp and CheckAlarm only forward this button's AlarmNumber to
    /// the matching manager.
    /// </summary>
    public void ShopCheck()
    {
        MenuManager.Instance.ShopCheck(AlarmNumber);
    }
    public void CheckHelp()
    {
        AlarmManager.Instance.CheckHelp(AlarmNumber);
    }
    public void CancelHelp()
    {
        AlarmManager.Instance.CancelHelpIfThereAreOthers(AlarmNumber);
    }
    public void CheckAlarm()
    {
        AlarmManager.Instance.CheckAlarm(AlarmNumber);
    }
    /// <summary>
    /// Before the alarm closes, an unconfirmed edit is undone. For alarm 0 the field shows the
    /// stored player name again, and for alarm 2 the stored company name. For alarms 1 and 3 the
    /// Close panel is hidden. The Admanager_* handlers call this right before playing a video.
    /// </summary>
    public void CancelAlarm()
    {
        if (AlarmNumber == 0)
        {
            PlayerName.text = GroupManager.Instance.Player.PlayerName;
        }
        if(AlarmNumber == 1)
        {
            Close.SetActive(false);
        }
        if(AlarmNumber == 2)
        {
            PlayerName.text = GroupManager.Instance.Player.MyCompany.CompanyName;
        }
        if(AlarmNumber == 3)
        {
            Close.SetActive(false);
        }
        AlarmManager.Instance.CancelCheckIfThereAreOthers(AlarmNumber);
    }

    /// <summary>
    /// Players who see ads get the rename only through a rewarded video. The typed name and
    /// UserNameReady are left on AdManager, and the name itself is not written on that path here.
    /// If no video is ready, alarm 4 shows and nothing changes. Players without ads are renamed at
    /// once.
    /// </summary>
    public void Admanager_ChangingUserName()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.UserNameReady = true;
                // The typed text must be copied before CancelAlarm. With AlarmNumber 0,
                // CancelAlarm overwrites PlayerName.text with the old name, and the new one would
                // be lost.
                AdManager.Instance.UserNameChanged = PlayerName.text;

                CancelAlarm();   
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            // Without ads the name is applied directly. The translation labels are refreshed and
            // the data event is logged, the same steps Player_ChangeName takes during the
            // tutorial.
            GroupManager.Instance.Player.PlayerName = PlayerName.text;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.PlayerNameEvent();

            CancelAlarm();
        }
    }
    /// <summary>
    /// Same ad-or-direct pattern for the player's picture. The choice is either stored on AdManager
    /// with UserProfileReady or applied directly with Check_PlayerImage. The values come from
    /// Player_ProfileSelect, which copies them onto this button's component first.
    /// </summary>
    public void Admanager_ChangingUserProfile()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.UserProfileReady = true;
                AdManager.Instance.ProfileChanged = ProfileInformation;
                AdManager.Instance.ProfileNumber = PlayerProfileNumber;

                Close.SetActive(false);
                CancelAlarm();
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            GroupManager.Instance.Player.Check_PlayerImage(ProfileInformation, PlayerProfileNumber);
            Close.SetActive(false);

            CancelAlarm();
        }
    }
    /// <summary>
    /// Company rename through a rewarded video. It shares UserNameChanged with the player rename,
    /// and CompanyNameReady is the flag that tells the two apart.
    /// </summary>
    public void Admanager_ChangingCompanyName()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.CompanyNameReady = true;
                // Copied before CancelAlarm for the same reason as the player name: with
                // AlarmNumber 2 the field is reset to the stored company name.
                AdManager.Instance.UserNameChanged = PlayerName.text;

                CancelAlarm();
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            GroupManager.Instance.Player.MyCompany.CompanyName = PlayerName.text;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.CompanyNameEvent();

            CancelAlarm();
        }
    }
    /// <summary>
    /// Logo change through a rewarded video, or directly for players without ads.
    /// PlayerProfileNumber holds the logo index that Company_ProfileSelect placed on this
    /// component.
    /// </summary>
    public void Admanager_ChangingCompanyLogo()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.CompanyLogoReady = true;
                AdManager.Instance.LogoNumber = PlayerProfileNumber;

                Close.SetActive(false);
                CancelAlarm();
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            GroupManager.Instance.Player.Check_CompanyLogo(PlayerProfileNumber);
            Close.SetActive(false);
            CancelAlarm();
        }
    }
    /// <summary>
    /// Finishes the next building's construction. The time is set to 0.01 here rather than cleared.
    /// During the tutorial no video is needed, and at step 4.2 the tutorial moves to 5.1. Close is
    /// hidden on every path, including the no-video alarm.
    /// </summary>
    public void AdManager_Company_CompleteBuilding()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (DataManager.Instance.isNew)
            {
                TouchPanel.Instance.Company.NextBuilding_ConstrucTime = 0.01f;

                if (TutorialManager.Instance.TutorialNumber == 4.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 5.1f;
                    TutorialManager.Instance.GuideImage_Open();
                    OpenUI.SetActive(true);
                }
            }
            else if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.BuildingReady = true;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            TouchPanel.Instance.Company.NextBuilding_ConstrucTime = 0.01f;
        }
        Close.SetActive(false);
    }
    /// <summary>
    /// Finishes a game in development. The button must sit under a UIObjectTimeBar, because
    /// GetComponentInParent finds the game there. During the tutorial it needs no video and moves
    /// step 7.2 to 8.1.
    /// </summary>
    public void Admanager_Game_Complete()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (DataManager.Instance.isNew)
            {
                this.GetComponentInParent<UIObjectTimeBar>().Game.TimeToDevelpement = 0.01f;

                if(TutorialManager.Instance.TutorialNumber == 7.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 8.1f;
                    TutorialManager.Instance.GuideImage_Open();
                }
                // The developing list is a toggle. Its counter is 1 while the list is open, so
                // this call moves it to 0 and closes the list.
                ButtonEvent_OnDevelopingOpenClose();
            }
            else if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.GameReady = true;
                // The game is stored on AdManager so the reward knows which one to finish. On the
                // ad path the timer is not changed here.
                AdManager.Instance.GameNeedCompleted = this.GetComponentInParent<UIObjectTimeBar>().Game;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            this.GetComponentInParent<UIObjectTimeBar>().Game.TimeToDevelpement = 0.01f;
        }
    }
    /// <summary>
    /// Staff version of the same pattern, using the parent UIObjectStaffEducationBar's staff and
    /// EducationTime. Tutorial step 10.7 moves to 11.1 and shows the final guide.
    /// </summary>
    public void Admanager_Staff_Complete()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (DataManager.Instance.isNew)
            {
                this.GetComponentInParent<UIObjectStaffEducationBar>().Staff.EducationTime = 0.01f;

                if (TutorialManager.Instance.TutorialNumber == 10.7f)
                {
                    TutorialManager.Instance.TutorialNumber = 11.1f;
                    TutorialManager.Instance.FinalGuide.SetActive(true);
                    TutorialManager.Instance.GuideImage_Open();
                }
                // Toggles the training list. It is open at this point, so the list closes.
                ButtonEvent_OnEducatingOpenClose();
            }
            else if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.StaffEducationReady = true;
                AdManager.Instance.StaffNeedCompleted = this.GetComponentInParent<UIObjectStaffEducationBar>().Staff;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            this.GetComponentInParent<UIObjectStaffEducationBar>().Staff.EducationTime = 0.01f;
        }
    }

    /// <summary>
    /// Always swaps the panels. The tutorial moves from step 1 to 1.1 only on the instance whose
    /// isGreetingFinished is set.
    /// </summary>
    public void Player_TutorialGreeting_Next()
    {
        OpenUI.SetActive(true);
        Close.SetActive(false);

        if(isGreetingFinished)
        {
            if(DataManager.Instance.isNew)
            {
                if (TutorialManager.Instance.TutorialNumber == 1)
                {
                    TutorialManager.Instance.TutorialNumber = 1.1f;
                }
                TutorialManager.Instance.GuideImage_Open();
            }
        }
    }
    public void Player_ChangeName()
    {
        // A new player is one who has no company yet; only the first naming during the tutorial
        // sets up the player and the competitors.
        bool isNewPlayer = true;

        if (DataManager.Instance.isNew)
        {
            if(GroupManager.Instance.Player.MyCompany == null)
            {
                isNewPlayer = true;
            }
            else
            {
                isNewPlayer = false;
            }

            // The name is written on every tutorial pass. Setting up the player and competitors
            // happens only on the first pass, when no company exists yet.
            GroupManager.Instance.Player.PlayerName = PlayerName.text;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.PlayerNameEvent();

            if (isNewPlayer)
            {
                if (TutorialManager.Instance.TutorialNumber == 1.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 1.3f;
                }

                // PlayerSetting(true) runs for the player and then for each competitor, so all of
                // them start at the same moment.
                GroupManager.Instance.Player.PlayerSetting(true);
                for(int i=0; i < GroupManager.Instance.Competitor.Count; i++)
                {
                    GroupManager.Instance.Competitor[i].PlayerSetting(true);
                }
                TutorialManager.Instance.GuideImage_Open();
            }
        }
        else
        {
            // After the tutorial, a name can be set directly only while it is empty. Otherwise
            // this button's confirm alarm opens, and the rename goes through that alarm.
            if (GroupManager.Instance.Player.PlayerName == "")
            {
                GroupManager.Instance.Player.PlayerName = PlayerName.text;
                TranslateManager.Instance.Player_Name();
            }
            else
            {
                CheckAlarm();
            }
        }
    }
    public void Player_ProfileSkill()
    {
        // The "{0}" format writes each skill number as plain text, with default formatting.
        Skill_Dev.text = string.Format("{0}", ProfileInformation.Skill_Dev);
        Skill_Design.text = string.Format("{0}", ProfileInformation.Skill_Design);
        Skill_ProductManagement.text = string.Format("{0}", ProfileInformation.Skill_ProductManagement);
        Skill_Marekting.text = string.Format("{0}", ProfileInformation.Skill_Marketing);
    }
    /// <summary>
    /// Refreshes every linked skill row. It resets the invest slider and the label to 0 fab, and
    /// turns the confirm button off until a slider move turns it back on. Tutorial steps: at 1.3
    /// the Close object is shown, 3.1 moves to 3.2, and 5.3 or 5.35 moves to 5.4.
    /// </summary>
    public void Player_ProfileOpen()
    {
        for (int i = 0; i < ProfileSkill.Count; i++)
        {
            ProfileSkill[i].Player_ProfileSkill();
        }

        if (ChangeAssetSlider != null)
        {
            ChangeAssetSlider.value = 0;
            ButtonInteracitve.interactable = false;
            // The amount is PlayerCash times a slider value that was just set to 0, so the label
            // always reads 0 fab here.
            TranslateManager.Instance.Invest_CompanyAssetNumber.text = 
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyName, GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);
        }

        OpenUI.SetActive(true);

        if(DataManager.Instance.isNew)
        {
            // The checks run in order on the updated value. A step changed by one check cannot
            // match a later one, because the target values never equal a later tested value.
            if(TutorialManager.Instance.TutorialNumber == 1.3f)
            {
                Close.SetActive(true);
            }
            if (TutorialManager.Instance.TutorialNumber == 3.1f)
            {
                TutorialManager.Instance.TutorialNumber = 3.2f;
                TutorialManager.Instance.GuideImage_Open();
            }
            if (TutorialManager.Instance.TutorialNumber == 5.3f || TutorialManager.Instance.TutorialNumber == 5.35f)
            {
                TutorialManager.Instance.TutorialNumber = 5.4f;
                TutorialManager.Instance.GuideImage_Open();
            }
        }
    }
    /// <summary>
    /// In the tutorial the picture is applied directly. Only step 1.3 moves on to step 2, with a
    /// celebration: achievement cheer, three round animations and a shake. After the tutorial, a
    /// free choice is made only while PlayerProfile is 0. Otherwise the choice is copied onto
    /// ButtonInteracitve's component and the current picture onto ButtonInteracitve2's, then the
    /// confirm alarm opens.
    /// </summary>
    public void Player_ProfileSelect()
    {
        if (DataManager.Instance.isNew)
        {
            GroupManager.Instance.Player.Check_PlayerImage(ProfileInformation, PlayerProfileNumber);

            if (TutorialManager.Instance.TutorialNumber == 1.3f)
            {
                TutorialManager.Instance.TutorialNumber = 2;
                TutorialManager.Instance.GuideImage_Open();
                OpenUI.SetActive(true);

                ButtonEvent_Celebrate();
                Round1.Animation();
                Round2.Animation();
                Round3.Animation();
                ShakeEffect.Shake();
            }

            Close.SetActive(false);
        }
        else
        {
            if (GroupManager.Instance.Player.PlayerProfile == 0)
            {
                GroupManager.Instance.Player.Check_PlayerImage(ProfileInformation, PlayerProfileNumber);
                Close.SetActive(false);
            }
            else
            {
                // A handler on that component, such as Admanager_ChangingUserProfile, reads
                // PlayerProfileNumber and ProfileInformation from it. These two values must be set
                // before the alarm appears.
                ButtonInteracitve.GetComponent<ButtonEvent>().PlayerProfileNumber = PlayerProfileNumber;
                ButtonInteracitve.GetComponent<ButtonEvent>().ProfileInformation = ProfileInformation;

                ButtonInteracitve2.GetComponent<ButtonEvent>().PlayerProfileNumber = GroupManager.Instance.Player.PlayerProfile;
                CheckAlarm();
            }
        }
    }
    public void Player_RewardNext()
    {
        OpenUI.SetActive(true);
        Close.SetActive(false);
    }
    /// <summary>
    /// Gives the player 5,000 cash and re-scores the billionaire board. In the tutorial it also
    /// shows alarm 15 and moves step 2 to 2.1. GuideImage_Open runs at every tutorial step, not
    /// only at 2.
    /// </summary>
    public void Player_ProfileSelect_Reward()
    {
        GroupManager.Instance.Player.PlayerCash += 5000f;
        TranslateManager.Instance.Player_Asset_Information();
        SocialRankManager.Instance.ScoreBillionaires();

        if (DataManager.Instance.isNew)
        {
            AlarmManager.Instance.CheckAlarm(15);

            if (TutorialManager.Instance.TutorialNumber == 2)
            {
                TutorialManager.Instance.TutorialNumber = 2.1f;
            }
            TutorialManager.Instance.GuideImage_Open();
        }
        TutorialGuide1.SetActive(true);
        OpenUI.SetActive(false);
        Close.SetActive(false);
    }
    /// <summary>
    /// Adds 2,000 to both the company's cash and its subsidy total. The achievement 9 counter goes
    /// up only for players who see ads.
    /// </summary>
    public void Company_Subsidy_Reward()
    {
        GroupManager.Instance.Player.MyCompany.CompanyCash += 2000f;
        GroupManager.Instance.Player.MyCompany.CompanySubsidy += 2000f;

        if(!IAPManager.Instance.isNoAdUser)
        {
            AcheivementManager.Instance.CurrentProcess[9]++;
        }

        // The free review ad is offered again only after 90 s.
        AdManager.Instance.FreeReviewAdTime = 90;
        AcheivementManager.Instance.CurrentGoalStatus(10);

        TranslateManager.Instance.Player_Asset_Information();
        TutorialGuide1.SetActive(true);
        OpenUI.SetActive(false);
        Close.SetActive(false);
    }
    /// <summary>
    /// Company version of Player_ChangeName. In the tutorial the name is always written and step
    /// 2.1 moves to 2.2. After it, a name is set only while it is empty, and otherwise the confirm
    /// alarm opens.
    /// </summary>
    public void Company_ChangeName()
    {
        if (DataManager.Instance.isNew)
        {
            GroupManager.Instance.Player.MyCompany.CompanyName = PlayerName.text;
            TranslateManager.Instance.Player_Name();
            DataManager.Instance.CompanyNameEvent();


            if (TutorialManager.Instance.TutorialNumber == 2.1f)
            {
                TutorialManager.Instance.TutorialNumber = 2.2f;
            }
            TutorialManager.Instance.GuideImage_Open();
        }
        else
        {
            if(GroupManager.Instance.Player.MyCompany.CompanyName == "")
            {
                GroupManager.Instance.Player.MyCompany.CompanyName = PlayerName.text;
                TranslateManager.Instance.Player_Name();
            }
            else
            {
                CheckAlarm();
            }
        }
    }
    /// <summary>
    /// Company logo version of Player_ProfileSelect. CompanyLogo 0 allows a free choice. Otherwise
    /// the number is copied to ButtonInteracitve's component for the confirm handler. In the
    /// tutorial step 2.2 moves to 3.1.
    /// </summary>
    public void Company_ProfileSelect()
    {
        if (DataManager.Instance.isNew)
        {
            GroupManager.Instance.Player.Check_CompanyLogo(PlayerProfileNumber);

            if (TutorialManager.Instance.TutorialNumber == 2.2f)
            {
                TutorialManager.Instance.TutorialNumber = 3.1f;
                TutorialManager.Instance.GuideImage_Open();
                OpenUI.SetActive(true);
            }
            Close.SetActive(false);
        }
        else
        {
            if (GroupManager.Instance.Player.CompanyLogo == 0)
            {
                GroupManager.Instance.Player.Check_CompanyLogo(PlayerProfileNumber);
                Close.SetActive(false);
            }
            else
            {
                ButtonInteracitve.GetComponent<ButtonEvent>().PlayerProfileNumber = PlayerProfileNumber;
                CheckAlarm();
            }
        }
    }
    /// <summary>
    /// Hides every building image and then shows the one at the current BuildingNumber.
    /// </summary>
    public void Company_ConstructOpen()
    {
        for(int i=0;i< BuildingImage.Count;i++)
        {
            BuildingImage[i].SetActive(false);
        }
        BuildingImage[GroupManager.Instance.Player.MyCompany.BuildingNumber].SetActive(true);
        OpenUI.SetActive(true);
    }
    /// <summary>
    /// The next building's price is Building_Price[BuildingNumber + 1], and cash must be strictly
    /// greater than it. With building 1 and a price of 5,000, cash of exactly 5,000 gets alarm 6.
    /// Close is hidden before the check on both paths.
    /// </summary>
    public void Company_Construct()
    {
        Close.SetActive(false);

        if (GroupManager.Instance.Player.MyCompany.CompanyCash > GroupManager.Instance.Player.MyCompany.Building_Price[GroupManager.Instance.Player.MyCompany.BuildingNumber + 1])
        {
            GroupManager.Instance.Player.MyCompany.Construction();
            TouchPanel.Instance.ConstructionUI();
        }
        else
        {
            AlarmManager.Instance.CheckAlarm(6);
        }
    }
    public void Company_NeedSubsidy()
    {
        // Sets AdManager's subsidy timer to 0.5 and then closes this alarm.
        AdManager.Instance.SubsidyAdTime = 0.5f;
        CancelAlarm();
    }
    public void Company_NeedPackage()
    {
        // Opens the settings panel chosen by CompanyInformation_Number, then closes the alarm that
        // offered it.
        ButtonEvent_SettingInformationUI();
        CancelAlarm();
    }
    /// <summary>
    /// Steps back or forward through the tutorial when a profile or company panel closes. At 3.2 it
    /// returns to 3.1 and swaps guide images 5 and 6. At 5.4 it returns to 5.35. At 5.5 it moves to
    /// 6.2, and at 9.2 to 10.1. Between 10.2 and 10.4 the guide closes. Close is hidden on every
    /// call.
    /// </summary>
    public void Player_ProfileClose()
    {
        if (DataManager.Instance.isNew)
        {
            if(TutorialManager.Instance.TutorialNumber == 3.2f)
            {
                TutorialManager.Instance.GuideImage[5].Active();
                TutorialManager.Instance.GuideImage[6].InActive();
                TutorialManager.Instance.TutorialNumber = 3.1f;
            }
            if (TutorialManager.Instance.TutorialNumber == 5.4f)
            {
                TutorialManager.Instance.TutorialNumber = 5.35f;
                TutorialManager.Instance.GuideImage_Close();
            }
            if (TutorialManager.Instance.TutorialNumber == 5.5f)
            {
                OpenUI.SetActive(true);
                TutorialManager.Instance.TutorialNumber = 6.2f;
                TutorialManager.Instance.GuideImage_Open();
            }
            if (TutorialManager.Instance.TutorialNumber == 9.2f)
            {
                TutorialManager.Instance.TutorialNumber = 10.1f;
                TutorialManager.Instance.GuideImage_Open();
            }
            if (TutorialManager.Instance.TutorialNumber >= 10.2f && TutorialManager.Instance.TutorialNumber <= 10.4f)
            {
                TutorialManager.Instance.GuideImage_Close();
            }
            // Any step of 11 or above ends the tutorial, for example 11.1, set when a training
            // finishes. isNew is cleared first, so no other tutorial branch runs again. Then come
            // notifications, the celebration, the completion event, the new-user cash offer and
            // the banner.
            if (TutorialManager.Instance.TutorialNumber >= 11)
            {
                DataManager.Instance.isNew = false;
                DataManager.Instance.InitNotification();

                TutorialManager.Instance.GuideImage_Open();
                OpenUI.SetActive(true);

                ButtonEvent_Celebrate();
                Round1.Animation();
                Round2.Animation();
                Round3.Animation();
                ShakeEffect.Shake();

                DataManager.Instance.CompletedTutorialEvent();
                AcheivementManager.Instance.ShowFreeCashforNewUser();
                AdManager.Instance.ShowBanner();
            }
        }
        Close.SetActive(false);
    }
    /// <summary>
    /// Runs as the invest slider moves. The company share is PlayerCash times the slider value, and
    /// the player keeps the rest. With 10,000 cash at 0.4, the labels read 4,000 fab for the
    /// company and 6,000 fab for the player. "#,##0" rounds to whole numbers with group separators.
    /// The same pair is written to the current and new-start labels.
    /// </summary>
    public void Player_InvestNumberChange()
    {
        if (DataManager.Instance.isNew)
        {
            TranslateManager.Instance.Invest_CompanyAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyName, GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);
            TranslateManager.Instance.Invest_UserAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.PlayerName, GroupManager.Instance.Player.PlayerCash - GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);

            TranslateManager.Instance.Invest_NewStartCompanyAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyName, GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);
            TranslateManager.Instance.Invest_NewStartUserAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.PlayerName, GroupManager.Instance.Player.PlayerCash - GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);

            // In the tutorial, confirming needs a share of at least 4,000, and the step moves
            // between 3.2 and 3.3 as the share crosses that line. With 5,000 cash, 0.8 (4,000)
            // turns the button on and 0.79 (3,950) turns it off.
            if (DataManager.Instance.isNew && GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value >= 4000)
            {
                ButtonInteracitve.interactable = true;
                if(TutorialManager.Instance.TutorialNumber == 3.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 3.3f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
            if (DataManager.Instance.isNew && GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value < 4000)
            {
                ButtonInteracitve.interactable = false;
                if (TutorialManager.Instance.TutorialNumber == 3.3f)
                {
                    TutorialManager.Instance.GuideImage[7].gameObject.SetActive(false);
                    TutorialManager.Instance.TutorialNumber = 3.2f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
        }
        else
        {
            TranslateManager.Instance.Invest_CompanyAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyName, GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);
            TranslateManager.Instance.Invest_UserAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.PlayerName, GroupManager.Instance.Player.PlayerCash - GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);

            TranslateManager.Instance.Invest_NewStartCompanyAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyName, GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);
            TranslateManager.Instance.Invest_NewStartUserAssetNumber.text =
                string.Format("{0} : {1:#,##0} fab", GroupManager.Instance.Player.PlayerName, GroupManager.Instance.Player.PlayerCash - GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value);

            // After the tutorial the confirm button is always on, even when the slider is at 0 and
            // nothing would move.
            ButtonInteracitve.interactable = true;
        }
    }
    /// <summary>
    /// Moves PlayerCash times the slider value into the company's cash and capital, then takes it
    /// from the player. The subtraction comes last, so both additions use the cash before the move.
    /// With 10,000 at 0.5: company +5,000 and +5,000, and the player keeps 5,000.
    /// </summary>
    public void Player_InvestToCompany()
    {
        if (GroupManager.Instance.Player.MyCompany != null)
        {

            GroupManager.Instance.Player.MyCompany.CompanyCash += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
            GroupManager.Instance.Player.MyCompany.CompanyCapital += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
            GroupManager.Instance.Player.PlayerCash -= GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;

            SocialRankManager.Instance.ScoreBillionaires();

            // The company's asset value is recalculated before the profile label and the
            // game-company ranking read it.
            GroupManager.Instance.Player.MyCompany.EstimatedAsset();
            TranslateManager.Instance.Profile_CompanyAssetNumber.text =
                string.Format("{0:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyAsset);
            SocialRankManager.Instance.ScoreBestGameCompany();

            if (DataManager.Instance.isNew)
            {
                // In the tutorial the label is replaced with a fixed text right after the computed
                // one is written.
                TranslateManager.Instance.Profile_CompanyAssetNumber.text = "5,000 fab";
                if (TutorialManager.Instance.TutorialNumber == 3.3f) 
                {
                    TutorialManager.Instance.TutorialNumber = 3.4f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
        }
        else
        {
            // With no company yet, PlayerSetting(true) runs first, because the lines after it use
            // MyCompany. The same split of cash follows.
            GroupManager.Instance.Player.PlayerSetting(true);
            GroupManager.Instance.Player.MyCompany.CompanyCash += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
            GroupManager.Instance.Player.MyCompany.CompanyCapital += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
            GroupManager.Instance.Player.PlayerCash -= GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;


            GroupManager.Instance.Player.MyCompany.EstimatedAsset();
            TranslateManager.Instance.Profile_CompanyAssetNumber.text =
                string.Format("{0:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyAsset);
        }

        TranslateManager.Instance.Player_Asset_Information();

        Close.SetActive(false);
    }
    /// <summary>
    /// Needs a network connection, otherwise alarm 9. Listing requires CompanySellingNumber to be
    /// at least AvailableIPOValue. That value is tested before the selling number is replaced by
    /// the company asset.
    /// </summary>
    public void Initial_IPO()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlarmManager.Instance.CheckAlarm(9);
        }
        else
        {

            if (GroupManager.Instance.Player.MyCompany.CompanySellingNumber >= MarketManager.Instance.AvailableIPOValue)
            {
                // The Contains check stops the company from being added twice. Alarm 8 still shows
                // when it is already listed.
                if (!MarketManager.Instance.MALocalMarket.Contains(GroupManager.Instance.Player.MyCompany))
                {
                    GroupManager.Instance.Player.MyCompany.CompanySellingNumber = GroupManager.Instance.Player.MyCompany.CompanyAsset;
                    MarketManager.Instance.MALocalMarket.Add(GroupManager.Instance.Player.MyCompany);
                    MarketManager.Instance.MAGlobalMarket.Add(GroupManager.Instance.Player.MyCompany);
                    MarketManager.Instance.GlobalCompanyBuyMyCompany(true);
                }

                AlarmManager.Instance.CheckAlarm(8);
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(7);
            }
        }
    }
    public void MA_Local()
    {
        MenuManager.Instance.MA_LocalViewportManager.MA_LocalMarket();
    }
    public void MA_Global()
    {
        // The global market view opens only with a network connection; without one, alarm 9.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AlarmManager.Instance.CheckAlarm(9);
        }
        else
        {
            MenuManager.Instance.MA_GlobalViewportManager.MA_GlobalMarket();
        }
    }
    /// <summary>
    /// The buyer's cash must be strictly greater than the selling number, or the confirm alarm
    /// opens. The price comes off CompanyCash and is also subtracted from CompanyMACost.
    /// </summary>
    public void MA_BuyingCompany()
    {
        if(GroupManager.Instance.Player.MyCompany.CompanyCash > WhichMA.TradingCompany.CompanySellingNumber)
        {
            GroupManager.Instance.Player.MyCompany.CompanyCash -= WhichMA.TradingCompany.CompanySellingNumber;
            GroupManager.Instance.Player.MyCompany.CompanyMACost -= WhichMA.TradingCompany.CompanySellingNumber;
            SocialRankManager.Instance.ScoreBestGameCompany();

            // A company with an owner pays that owner and refreshes the local view; one without an
            // owner refreshes the global view. Assets and games move to the buyer before ResetAll,
            // so they are read before being cleared.
            if (WhichMA.TradingCompany.Owner != null)
            {
                WhichMA.TradingCompany.Owner.PlayerCash += WhichMA.TradingCompany.CompanySellingNumber;

                WhichMA.TradingCompany.MA_AssetMove(GroupManager.Instance.Player.MyCompany);
                WhichMA.TradingCompany.MA_GameMove(GroupManager.Instance.Player.MyCompany, true);
                WhichMA.TradingCompany.ResetAll();

                MenuManager.Instance.MA_LocalViewportManager.MA_LocalMarket();
            }
            else
            {
                WhichMA.TradingCompany.MA_AssetMove(GroupManager.Instance.Player.MyCompany);
                WhichMA.TradingCompany.MA_GameMove(GroupManager.Instance.Player.MyCompany, true);
                WhichMA.TradingCompany.ResetAll();

                MenuManager.Instance.MA_GlobalViewportManager.MA_GlobalMarket();
            }

            GroupManager.Instance.Player.MyCompany.CompanyTotalMA++;
            AcheivementManager.Instance.CurrentGoalStatus(11);

            UIAnimationManager.Instance.MA_Animation();
            TranslateManager.Instance.MA_Rest();
        }
        else
        {
            CheckAlarm();
        }

    }
    /// <summary>
    /// Both success closes hide this panel. The buy variant also hides OpenUI, and the sell variant
    /// shows it.
    /// </summary>
    public void MA_BuySuccessClose()
    {
        OpenUI.SetActive(false);
        Close.SetActive(false);
    }
    public void MA_SellSuccessClose()
    {
        OpenUI.SetActive(true);
        Close.SetActive(false);
    }
    /// <summary>
    /// Puts PlayerCash times the slider value into the company with the same arithmetic as
    /// Player_InvestToCompany, recalculates assets and then calls MarketManager.StartNew.
    /// </summary>
    public void MA_BuildNextCompany()
    {
        GroupManager.Instance.Player.MyCompany.CompanyCash += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
        GroupManager.Instance.Player.MyCompany.CompanyCapital += GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;
        GroupManager.Instance.Player.PlayerCash -= GroupManager.Instance.Player.PlayerCash * ChangeAssetSlider.value;

        GroupManager.Instance.Player.MyCompany.EstimatedAsset();
        MarketManager.Instance.StartNew();
    }
    public void MA_CancelCompany()
    {
        // Taking the company off both markets undoes a listing made by Initial_IPO, and the
        // global buyer's countdown stops.
        MarketManager.Instance.ReadyToBuy = false;
        MarketManager.Instance.StopCoroutine("SellingSuccess");
        if (MarketManager.Instance.MALocalMarket.Contains(GroupManager.Instance.Player.MyCompany))
        {
            MarketManager.Instance.MALocalMarket.Remove(GroupManager.Instance.Player.MyCompany);
        }
        if (MarketManager.Instance.MAGlobalMarket.Contains(GroupManager.Instance.Player.MyCompany))
        {
            MarketManager.Instance.MAGlobalMarket.Remove(GroupManager.Instance.Player.MyCompany);
        }

        if(MenuManager.Instance.MA_LocalViewportManager.gameObject.activeSelf)
        {
            MenuManager.Instance.MA_LocalViewportManager.MA_LocalMarket();
        }
        if (MenuManager.Instance.MA_GlobalViewportManager.gameObject.activeSelf)
        {
            MenuManager.Instance.MA_GlobalViewportManager.MA_GlobalMarket();
        }
    }
    /// <summary>
    /// Staff capacity is BuildingNumber times 4. With building 2 the eighth hire works and the
    /// ninth opens the confirm alarm; with building 0 no one can be hired. A hire adds the staff
    /// member, logs achievement 4 and starts the staff cost and skill package 0.
    /// </summary>
    public void Staff_Hiring()
    {
        if (GroupManager.Instance.Player.MyCompany.CompanyStaff.Count < GroupManager.Instance.Player.MyCompany.BuildingNumber * 4)
        {
            GroupManager.Instance.Player.MyCompany.CompanyStaff.Add(ProfileInformation);
            AcheivementManager.Instance.CurrentGoalStatus(4);
            ProfileInformation.Event_StaffCost();
            ProfileInformation.CheckSkillPackage(0);

            // The recruit row is taken off the viewport's list before its parent bar goes back to
            // the RecruitUI pool, so the list never holds a pooled object.
            MenuManager.Instance.StaffRecruitViewportManager.UIObject.Remove(this.gameObject.GetComponentInParent<UIObjectBar>());
            ObjectPool.Instance.PushToPool("RecruitUI", this.gameObject.GetComponentInParent<UIObjectBar>().gameObject);
            UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);

            DataManager.Instance.HireStaffEvent();

            // The tutorial moves from 5.4 to 5.5 only when the company has exactly four staff
            // after this hire.
            if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 5.4f)
            {
                if(GroupManager.Instance.Player.MyCompany.CompanyStaff.Count == 4)
                {
                    TutorialManager.Instance.TutorialNumber = 5.5f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
        }
        else
        {
            CheckAlarm();
        }
    }
    /// <summary>
    /// The chosen row's staff member is handed to MenuManager.WhichStaff, the ButtonEvent on the
    /// fire panel, so Staff_Fire on that instance acts on it.
    /// </summary>
    public void Staff_FireOpen()
    {
        MenuManager.Instance.WhichStaff.ProfileInformation = this.gameObject.GetComponentInParent<UIObjectBar>().Staff;
        MenuManager.Instance.Fire.SetActive(true);
    }
    public void Staff_Fire()
    {
        // The staff member's running work is stopped before removal from the company list, then
        // the staff panel is recounted and the fire panel closed.
        ProfileInformation.StopAll();
        GroupManager.Instance.Player.MyCompany.CompanyStaff.Remove(ProfileInformation);

        UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);
        MenuManager.Instance.Fire.SetActive(false);
    }
    /// <summary>
    /// Hands the row's staff member to the Education_Staff component, fills its display and opens
    /// it. Tutorial step 10.3 moves to 10.4.
    /// </summary>
    public void Staff_EducationOpen()
    {
        MenuManager.Instance.EducationObject.GetComponent<Education_Staff>().Staff = this.gameObject.GetComponentInParent<UIObjectBar>().Staff;
        MenuManager.Instance.EducationObject.GetComponent<Education_Staff>().Information_Staff();

        MenuManager.Instance.EducationObject.SetActive(true);

        if(DataManager.Instance.isNew)
        {
            if(TutorialManager.Instance.TutorialNumber == 10.3f)
            {
                TutorialManager.Instance.TutorialNumber = 10.4f;
                TutorialManager.Instance.GuideImage_Open();
            }
        }
    }
    public void Staff_EducationStart(int WhichSkill)
    {
        // Step 10.4 moves to 10.5 before the skill is checked, so a training refused with alarm 12
        // still moves the tutorial on.
        if(DataManager.Instance.isNew)
        {
            if (TutorialManager.Instance.TutorialNumber == 10.4f)
            {
                TutorialManager.Instance.TutorialNumber = 10.5f;
                TutorialManager.Instance.GuideImage_Open();
            }
        }
        // Skill 1 to 4 map to dev, design, product management and marketing; a skill already at 100
        // or more cannot be trained and shows alarm 12.
        if (WhichSkill == 1)
        {
            if (ProfileInformation.Skill_Dev < 100f)
            {
                GroupManager.Instance.OnEducating.Add(ProfileInformation);
                ProfileInformation.WhichSkill = 1;
                ProfileInformation.EducationStart(false);
                UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);
                Close.SetActive(false);
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(12);
            }
        }
        if (WhichSkill == 2)
        {
            if (ProfileInformation.Skill_Design < 100f)
            {
                GroupManager.Instance.OnEducating.Add(ProfileInformation);
                ProfileInformation.WhichSkill = 2;
                ProfileInformation.EducationStart(false);
                UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);
                Close.SetActive(false);
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(12);
            }
        }
        if (WhichSkill == 3)
        {
            if (ProfileInformation.Skill_ProductManagement < 100f)
            {
                GroupManager.Instance.OnEducating.Add(ProfileInformation);
                ProfileInformation.WhichSkill = 3;
                ProfileInformation.EducationStart(false);
                UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);
                Close.SetActive(false);
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(12);
            }
        }
        if (WhichSkill == 4)
        {
            if (ProfileInformation.Skill_Marketing < 100f)
            {
                GroupManager.Instance.OnEducating.Add(ProfileInformation);
                ProfileInformation.WhichSkill = 4;
                ProfileInformation.EducationStart(false);
                UIAnimationManager.Instance.CompanyInformation_NumberCheck(7);
                Close.SetActive(false);
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(12);
            }
        }

        // Both calls run after every choice, including a refused one or a WhichSkill outside 1 to
        // 4.
        DataManager.Instance.EducateStaffEvent();
        GroupManager.Instance.CheckList();
    }
    /// <summary>
    /// Players who see ads get a new recruit list through a video. Otherwise the refresh counter is
    /// set to 0 at once, with alarm 4 when no video is ready.
    /// </summary>
    public void Staff_Retry()
    {
        if(!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.StaffRetryReady = true;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            GroupManager.Instance.RefreshCandidate_Current = 0f;
        }
    }
    /// <summary>
    /// Same pattern as Staff_Retry. The no-ad path also sets HeadHunterReady, clears the refresh
    /// counter and logs achievement 9.
    /// </summary>
    public void Staff_Headhunter()
    {
        if (!IAPManager.Instance.isNoAdUser)
        {
            if (AdManager.Instance.isRVReady)
            {
                AdManager.Instance.HeadHunterReady = true;
                AdManager.Instance.ShowRewardedVideo();
            }
            else
            {
                AlarmManager.Instance.CheckAlarm(4);
            }
        }
        else
        {
            AdManager.Instance.HeadHunterReady = true;
            GroupManager.Instance.RefreshCandidate_Current = 0f;
            AcheivementManager.Instance.CurrentGoalStatus(9);
        }
    }
    /// <summary>
    /// Pages wrap around six values. Forward from 5 reaches 6 and goes back to 0; backward from 0
    /// reaches -1 and goes to 5. Then only the page at the current number stays active.
    /// </summary>
    public void Game_DevelopementMove()
    {
        if(isRight)
        {
            MenuManager.Instance.GameDevelopementNumber++;
            if (MenuManager.Instance.GameDevelopementNumber == 6)
            {
                MenuManager.Instance.GameDevelopementNumber = 0;
            }

            for(int i=0; i< MenuManager.Instance.GameDevelopement.Count;i++)
            {
                if(i == MenuManager.Instance.GameDevelopementNumber)
                {
                    MenuManager.Instance.GameDevelopement[i].SetActive(true);
                }
                else
                {
                    MenuManager.Instance.GameDevelopement[i].SetActive(false);
                }
            }
        }
        else
        {
            MenuManager.Instance.GameDevelopementNumber--;
            if (MenuManager.Instance.GameDevelopementNumber == -1)
            {
                MenuManager.Instance.GameDevelopementNumber = 5;
            }

            for (int i = 0; i < MenuManager.Instance.GameDevelopement.Count; i++)
            {
                if (i == MenuManager.Instance.GameDevelopementNumber)
                {
                    MenuManager.Instance.GameDevelopement[i].SetActive(true);
                }
                else
                {
                    MenuManager.Instance.GameDevelopement[i].SetActive(false);
                }
            }
        }

        // In the tutorial, page k from 1 to 5 shows guide k while its part of the project is still
        // empty: genre, Dev1, Designer1, PM1 or Marketer1. Step 6.4 returns to 6.3 and guide 19
        // turns off.
        if(DataManager.Instance.isNew)
        {
            if(MenuManager.Instance.GameDevelopementNumber == 1 && MenuManager.Instance.GameOnDevelopement.GameGenre == "")
            {
                TutorialGuide1.SetActive(true);
            }
            if (MenuManager.Instance.GameDevelopementNumber == 2 && MenuManager.Instance.GameOnDevelopement.Dev1 == null)
            {
                TutorialGuide2.SetActive(true);
            }
            if (MenuManager.Instance.GameDevelopementNumber == 3 && MenuManager.Instance.GameOnDevelopement.Designer1 == null)
            {
                TutorialGuide3.SetActive(true);
            }
            if (MenuManager.Instance.GameDevelopementNumber == 4 && MenuManager.Instance.GameOnDevelopement.PM1 == null)
            {
                TutorialGuide4.SetActive(true);
            }
            if (MenuManager.Instance.GameDevelopementNumber == 5 && MenuManager.Instance.GameOnDevelopement.Marketer1 == null)
            {
                TutorialGuide5.SetActive(true);
            }

            if(TutorialManager.Instance.TutorialNumber == 6.4f)
            {
                TutorialManager.Instance.TutorialNumber = 6.3f;
                TutorialManager.Instance.GuideImage[19].InActive();
                TutorialManager.Instance.GuideImage_Open();
            }
        }
    }
    /// <summary>
    /// Stores the typed game name on the shared project, moves tutorial 6.3 to 6.4 and recalculates
    /// the estimate.
    /// </summary>
    public void Game_ChangeName()
    {
        GameOnDevelopement.GameName = PlayerName.text;
        if(DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 6.3f)
        {
            TutorialManager.Instance.TutorialNumber = 6.4f;
            TutorialManager.Instance.GuideImage_Open();
        }
        Estimating.EstimatedGamePoint();
    }
    public void Game_ChangeGenre()
    {
        // The genre string is taken from this button's Skill_Design text and also written into its
        // Skill_Dev text.
        GameOnDevelopement.GameGenre = Skill_Design.text;
        Skill_Dev.text = Skill_Design.text;

        if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 6.3f)
        {
            TutorialManager.Instance.TutorialNumber = 6.4f;
            TutorialManager.Instance.GuideImage_Open();
        }
        Estimating.EstimatedGamePoint();

        Close.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the staff picker. Old ProjectUI rows go back to the pool and the list is cleared,
    /// then one row is taken from the pool for each staff member who is neither working nor
    /// training. Every row gets the shared project and estimator, so a pick on any row writes into
    /// the same project.
    /// </summary>
    public void Game_TeamOpen()
    {
        // The slot key and this slot button are kept on MenuManager. Game_TeamSelect, running on a
        // picker row, reads them to know which slot to fill and whose image to update.
        MenuManager.Instance.WhichTeam = WhichTeam;
        MenuManager.Instance.CurrentAddStaff = this;

        for(int p=0;p< MenuManager.Instance.ProjectViewportManager.UIObject.Count;p++)
        {
            ObjectPool.Instance.PushToPool("ProjectUI", MenuManager.Instance.ProjectViewportManager.UIObject[p].gameObject);
        }
        MenuManager.Instance.ProjectViewportManager.UIObject.Clear();
        OpenUI.SetActive(true);
        for (int i=0; i < GroupManager.Instance.Player.MyCompany.CompanyStaff.Count;i++)
        {
            if(!GroupManager.Instance.Player.MyCompany.CompanyStaff[i].isWorking && !GroupManager.Instance.Player.MyCompany.CompanyStaff[i].isEducation)
            {
                GameObject Project = ObjectPool.Instance.PopFromPool("ProjectUI");
                Project.transform.SetParent(MenuManager.Instance.ProjectParent, false);
                MenuManager.Instance.ProjectViewportManager.UIObject.Add(Project.GetComponent<UIObjectBar>());

                Project.transform.localScale = new Vector3(1.3f, 1.3f);
                Project.SetActive(true);

                Project.GetComponent<UIObjectBar>().GetComponentInChildren<ButtonEvent>().GameOnDevelopement = MenuManager.Instance.GameOnDevelopement;
                Project.GetComponent<UIObjectBar>().GetComponentInChildren<ButtonEvent>().Estimating = MenuManager.Instance.Estimating;
                Project.GetComponent<UIObjectBar>().Staff = GroupManager.Instance.Player.MyCompany.CompanyStaff[i];
                Project.GetComponent<UIObjectBar>().Information_Staff(false);
            }
        }
        MenuManager.Instance.CurrentAddStaff = this;

        if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 6.3f)
        {
            TutorialManager.Instance.TutorialNumber = 6.3f;
            TutorialManager.Instance.GuideImage[18].InActive();
        }
    }
    public void Game_TeamSelect()
    {
        // The slot comes from MenuManager.WhichTeam, not this row's own field. Each branch fills
        // that slot, copies the picture and matching skill text into the slot's NewStaff image,
        // shows it, hides the add button and marks the staff member as working so the next picker
        // leaves them out.
        if (MenuManager.Instance.WhichTeam == "Dev1")
        {
            GameOnDevelopement.Dev1 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Dev.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "Dev2")
        {
            GameOnDevelopement.Dev2 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Dev.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "Designer1")
        {
            GameOnDevelopement.Designer1 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Design.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "Designer2")
        {
            GameOnDevelopement.Designer2 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Design.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "PM1")
        {
            GameOnDevelopement.PM1 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_ProductManagement.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "PM2")
        {
            GameOnDevelopement.PM2 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_ProductManagement.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "Marketer1")
        {
            GameOnDevelopement.Marketer1 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Marketing.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }
        if (MenuManager.Instance.WhichTeam == "Marketer2")
        {
            GameOnDevelopement.Marketer2 = MyStaff.Staff;
            MenuManager.Instance.CurrentAddStaff.NewStaff.sprite = MyStaff.StaffImage.sprite;
            MenuManager.Instance.CurrentAddStaff.NewStaffSkill.text = MyStaff.Skill_Marketing.text;
            MenuManager.Instance.CurrentAddStaff.NewStaff.gameObject.SetActive(true);
            MenuManager.Instance.CurrentAddStaff.gameObject.SetActive(false);
            MyStaff.Staff.isWorking = true;
        }

        Estimating.EstimatedGamePoint();

        // Only the four first slots count for the tutorial. Any of them empty gives 6.4, and all
        // four filled gives 6.5.
        if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 6.3f)
        {
            if(GameOnDevelopement.Dev1 == null || GameOnDevelopement.Designer1 == null || GameOnDevelopement.PM1 == null || GameOnDevelopement.Marketer1 == null)
            {
                TutorialManager.Instance.TutorialNumber = 6.4f;
                TutorialManager.Instance.GuideImage_Open();
            }
            if (GameOnDevelopement.Dev1 != null && GameOnDevelopement.Designer1 != null && GameOnDevelopement.PM1 != null && GameOnDevelopement.Marketer1 != null)
            {
                TutorialManager.Instance.TutorialNumber = 6.5f;
                TutorialManager.Instance.GuideImage_Open();
            }
        }

        MenuManager.Instance.ProjectViewportManager.gameObject.SetActive(false);
    }
    /// <summary>
    /// Frees the staff member in this button's slot, clears the slot, shows the add button again
    /// and hides the staff picture. In tutorial steps 6.4 or 6.5, an empty first slot sends the
    /// tutorial back to 6.3.
    /// </summary>
    public void Game_TeamExclude()
    {
        if (WhichTeam == "Dev1")
        {
            GameOnDevelopement.Dev1.isWorking = false;
            GameOnDevelopement.Dev1 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "Dev2")
        {
            GameOnDevelopement.Dev2.isWorking = false;
            GameOnDevelopement.Dev2 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "Designer1")
        {
            GameOnDevelopement.Designer1.isWorking = false;
            GameOnDevelopement.Designer1 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "Designer2")
        {
            GameOnDevelopement.Designer2.isWorking = false;
            GameOnDevelopement.Designer2 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "PM1")
        {
            GameOnDevelopement.PM1.isWorking = false;
            GameOnDevelopement.PM1 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "PM2")
        {
            GameOnDevelopement.PM2.isWorking = false;
            GameOnDevelopement.PM2 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "Marketer1")
        {
            GameOnDevelopement.Marketer1.isWorking = false;
            GameOnDevelopement.Marketer1 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        if (WhichTeam == "Marketer2")
        {
            GameOnDevelopement.Marketer2.isWorking = false;
            GameOnDevelopement.Marketer2 = null;
            OpenUI.SetActive(true);
            Close.SetActive(false);
        }
        Estimating.EstimatedGamePoint();

        if(DataManager.Instance.isNew)
        {
            if (TutorialManager.Instance.TutorialNumber == 6.4f || TutorialManager.Instance.TutorialNumber == 6.5f)
            {
                if (GameOnDevelopement.Dev1 == null || GameOnDevelopement.Designer1 == null || GameOnDevelopement.PM1 == null || GameOnDevelopement.Marketer1 == null)
                {
                    TutorialManager.Instance.TutorialNumber = 6.3f;
                    TutorialManager.Instance.GuideImage[18].InActive();
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
        }
    }
    /// <summary>
    /// A launch needs a name, a genre, and at least one of each role pair. A new game object from
    /// the pool gets the project's values and staff, joins the developing list and the company's
    /// game list, and starts development.
    /// </summary>
    public void Game_Launch()
    {
        if(GameOnDevelopement.GameName != "" && GameOnDevelopement.GameGenre != "")
        {
            if(GameOnDevelopement.Dev1 != null || GameOnDevelopement.Dev2 != null)
            {
                if(GameOnDevelopement.Designer1 != null || GameOnDevelopement.Designer2 != null)
                {
                    if(GameOnDevelopement.PM1 != null || GameOnDevelopement.PM2 != null)
                    {
                        if (GameOnDevelopement.Marketer1 != null || GameOnDevelopement.Marketer2 != null)
                        {
                            GameObject NewGame = ObjectPool.Instance.PopFromPool("Game");
                            NewGame.GetComponent<GameInformation>().ObjectName = GameOnDevelopement.ObjectName;
                            NewGame.GetComponent<GameInformation>().GameName = GameOnDevelopement.GameName;
                            NewGame.GetComponent<GameInformation>().GameGenre = GameOnDevelopement.GameGenre;
                            NewGame.GetComponent<GameInformation>().TimeToDevelpement = GameOnDevelopement.TimeToDevelpement;
                            NewGame.GetComponent<GameInformation>().TimeToDevelpement_Setting = GameOnDevelopement.TimeToDevelpement_Setting;
                            NewGame.GetComponent<GameInformation>().Review = GameOnDevelopement.Review;
                            NewGame.GetComponent<GameInformation>().Retention = GameOnDevelopement.Retention;
                            NewGame.GetComponent<GameInformation>().ARPU = GameOnDevelopement.ARPU;
                            NewGame.GetComponent<GameInformation>().CPI_Design = GameOnDevelopement.CPI_Design;
                            NewGame.GetComponent<GameInformation>().CPI_Marketer = GameOnDevelopement.CPI_Marketer;
                            NewGame.GetComponent<GameInformation>().Dev1 = GameOnDevelopement.Dev1;
                            NewGame.GetComponent<GameInformation>().Dev2 = GameOnDevelopement.Dev2;
                            NewGame.GetComponent<GameInformation>().Designer1 = GameOnDevelopement.Designer1;
                            NewGame.GetComponent<GameInformation>().Designer2 = GameOnDevelopement.Designer2;
                            NewGame.GetComponent<GameInformation>().PM1 = GameOnDevelopement.PM1;
                            NewGame.GetComponent<GameInformation>().PM2 = GameOnDevelopement.PM2;
                            NewGame.GetComponent<GameInformation>().Marketer1 = GameOnDevelopement.Marketer1;
                            NewGame.GetComponent<GameInformation>().Marketer2 = GameOnDevelopement.Marketer2;
                            NewGame.GetComponent<GameInformation>().MyCompany = GroupManager.Instance.Player.MyCompany;
                            GroupManager.Instance.OnDeveloping.Add(NewGame.GetComponent<GameInformation>());
                            GroupManager.Instance.CheckList();
                            NewGame.GetComponent<GameInformation>().MyCompany.CompanyGame.Add(NewGame.GetComponent<GameInformation>());
                            NewGame.SetActive(true);

                            NewGame.GetComponent<GameInformation>().DevelopementStart();
                            // The name is logged before the project is cleared. The clear below
                            // sets it to an empty string.
                            DataManager.Instance.GameNameEvent(GameOnDevelopement.GameName);

                            // Name and genre become empty, so the empty-string check above stops
                            // the next project until both are chosen again.
                            GameOnDevelopement.GameName = "";
                            GameOnDevelopement.GameGenre = "";
                            GameOnDevelopement.TimeToDevelpement = 0f;
                            GameOnDevelopement.TimeToDevelpement_Setting = 0f;
                            GameOnDevelopement.Review = 0f;
                            GameOnDevelopement.ARPU = 0f;
                            GameOnDevelopement.CPI_Design = 0f;
                            GameOnDevelopement.CPI_Marketer = 0f;
                            GameOnDevelopement.Dev1 = null;
                            GameOnDevelopement.Dev2 = null;
                            GameOnDevelopement.Designer1 = null;
                            GameOnDevelopement.Designer2 = null;
                            GameOnDevelopement.PM1 = null;
                            GameOnDevelopement.PM2 = null;
                            GameOnDevelopement.Marketer1 = null;
                            GameOnDevelopement.Marketer2 = null;

                            // Resets each slot's display. It walks Setting_AddStaff's count and
                            // uses the same index in Setting_NewStaff, so both lists need matching
                            // lengths.
                            for (int i = 0; i < MenuManager.Instance.Setting_AddStaff.Count; i++)
                            {
                                MenuManager.Instance.Setting_NewStaff[i].SetActive(false);
                                MenuManager.Instance.Setting_AddStaff[i].SetActive(true);
                            }

                            if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 6.5f)
                            {
                                OpenUI.SetActive(true);

                                TutorialManager.Instance.TutorialNumber = 7.1f;
                                TutorialManager.Instance.GuideImage_Open();
                            }

                            Estimating.ResetAll();
                            TranslateManager.Instance.Player_Information();
                            MenuManager.Instance.Resolution_Current.CloseAll();
                            // The project pages go back to page 0, then the method returns and
                            // skips the alarm.
                            MenuManager.Instance.GameDevelopementNumber = 0;
                            for (int i = 0; i < MenuManager.Instance.GameDevelopement.Count; i++)
                            {
                                if (i == MenuManager.Instance.GameDevelopementNumber)
                                {
                                    MenuManager.Instance.GameDevelopement[i].SetActive(true);
                                }
                                else
                                {
                                    MenuManager.Instance.GameDevelopement[i].SetActive(false);
                                }
                            }
                            DataManager.Instance.DevelopedGameEvent();
                            Close.SetActive(false);
                            return;
                        }
                    }
                }
            }
        }
        // Reached when any launch check fails, with this button's AlarmNumber.
        AlarmManager.Instance.CheckAlarm(AlarmNumber);
    }
    public void Rank_Download()
    {
        MenuManager.Instance.Rank_DownloadViewportManager.Rank_Download();
    }
    public void Rank_Revenue()
    {
        MenuManager.Instance.Rank_RevenueViewportManager.Rank_Revenue();
    }

    /// <summary>
    /// A counter of 0 or 1 toggles the list: each press adds 1 and wraps 2 to 0. Opening takes one
    /// GameDeveloping bar from the pool per game in development and starts its countdown display.
    /// Closing stops each bar's coroutines and returns the bars to the pool.
    /// </summary>
    public void ButtonEvent_OnDevelopingOpenClose()
    {
        MenuManager.Instance.OnDevelopingNumber++;
        if (MenuManager.Instance.OnDevelopingNumber == 2)
        {
            MenuManager.Instance.OnDevelopingNumber = 0;
        }

        if (MenuManager.Instance.OnDevelopingNumber == 1)
        {
            MenuManager.Instance.OnDevelopingList.SetActive(true);
            for (int i = 0; i < GroupManager.Instance.OnDeveloping.Count; i++)
            {
                GameObject NewBarOn = ObjectPool.Instance.PopFromPool("GameDeveloping");
                UIObjectTimeBar BarOn = NewBarOn.GetComponent<UIObjectTimeBar>();
                NewBarOn.transform.SetParent(MenuManager.Instance.OnDevelopingParent, false);
                MenuManager.Instance.OnDevelopingManager.GameDeveloping.Add(BarOn);
                NewBarOn.transform.localScale = new Vector3(1f, 1f);
                NewBarOn.SetActive(true);
                BarOn.Game = GroupManager.Instance.OnDeveloping[i];
                BarOn.CheckTimeLeft();
            }
            if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 7.1f)
            {
                TutorialManager.Instance.TutorialNumber = 7.2f;
                // A game that already came out leaves nothing to finish: the tutorial goes on.
                if (GroupManager.Instance.OnDeveloping.Count == 0)
                {
                    TutorialManager.Instance.TutorialNumber = 8.1f;
                }
                TutorialManager.Instance.GuideImage_Open();
            }
        }
        else
        {
            // Closing at tutorial step 7.2 goes back to 7.1, so opening the list again repeats the
            // step.
            if (DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 7.2f)
            {
                TutorialManager.Instance.TutorialNumber = 7.1f;
                TutorialManager.Instance.GuideImage[22].InActive();
                TutorialManager.Instance.GuideImage_Open();
            }
            for (int i = 0; i < MenuManager.Instance.OnDevelopingManager.GameDeveloping.Count; i++)
            {
                MenuManager.Instance.OnDevelopingManager.GameDeveloping[i].StopAllCoroutines();
                ObjectPool.Instance.PushToPool("GameDeveloping", MenuManager.Instance.OnDevelopingManager.GameDeveloping[i].gameObject);
                MenuManager.Instance.OnDevelopingManager.GameDeveloping[i].gameObject.SetActive(false);
            }
            MenuManager.Instance.OnDevelopingManager.GameDeveloping.Clear();
            MenuManager.Instance.OnDevelopingList.SetActive(false);
        }

    }
    /// <summary>
    /// Same toggle for the training list, with MyStaff bars from the pool. On close each bar's
    /// Staff is cleared before the bar goes back to the pool under ObjectParent. Tutorial steps
    /// move between 10.6 and 10.7.
    /// </summary>
    public void ButtonEvent_OnEducatingOpenClose()
    {
        MenuManager.Instance.OnEducatingNumber++;
        if (MenuManager.Instance.OnEducatingNumber == 2)
        {
            MenuManager.Instance.OnEducatingNumber = 0;
        }

        if (MenuManager.Instance.OnEducatingNumber == 1)
        {
            MenuManager.Instance.OnEducatingList.SetActive(true);
            for (int i = 0; i < GroupManager.Instance.OnEducating.Count; i++)
            {
                GameObject NewStaffBar = ObjectPool.Instance.PopFromPool("MyStaff");
                UIObjectStaffEducationBar Bar = NewStaffBar.GetComponent<UIObjectStaffEducationBar>();
                Bar.Staff = GroupManager.Instance.OnEducating[i];
                NewStaffBar.transform.SetParent(MenuManager.Instance.OnEducatingParent, false);
                MenuManager.Instance.OnEducatingManager.MyStaff.Add(Bar);
                NewStaffBar.transform.localScale = new Vector3(1f, 1f);
                NewStaffBar.SetActive(true);
                Bar.Edu_CountDown();
            }
            if(DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 10.6f)
            {
                TutorialManager.Instance.TutorialNumber = 10.7f;
                // A training that already ended leaves nothing to finish: the tutorial ends.
                if (GroupManager.Instance.OnEducating.Count == 0)
                {
                    TutorialManager.Instance.TutorialNumber = 11.1f;
                    TutorialManager.Instance.FinalGuide.SetActive(true);
                }
                TutorialManager.Instance.GuideImage_Open();
            }
        }
        else
        {
            if(DataManager.Instance.isNew && TutorialManager.Instance.TutorialNumber == 10.7f)
            {
                TutorialManager.Instance.TutorialNumber = 10.6f;
                TutorialManager.Instance.GuideImage[35].InActive();
                TutorialManager.Instance.GuideImage_Open();
            }
            for (int i = 0; i < MenuManager.Instance.OnEducatingManager.MyStaff.Count; i++)
            {
                MenuManager.Instance.OnEducatingManager.MyStaff[i].Staff = null;
                MenuManager.Instance.OnEducatingManager.MyStaff[i].StopAllCoroutines();
                ObjectPool.Instance.PushToPool("MyStaff", MenuManager.Instance.OnEducatingManager.MyStaff[i].gameObject, MenuManager.Instance.ObjectParent);
                MenuManager.Instance.OnEducatingManager.MyStaff[i].gameObject.SetActive(false);
            }
            MenuManager.Instance.OnEducatingManager.MyStaff.Clear();
            MenuManager.Instance.OnEducatingList.SetActive(false);
        }
    }
    /// <summary>
    /// Shows the picture of the building already built, at index BuildingNumber - 1. With
    /// BuildingNumber 0 nothing happens.
    /// </summary>
    public void ButtonEvent_Asset_Building()
    {
        if(GroupManager.Instance.Player.MyCompany.BuildingNumber > 0)
        {
            for (int i = 0; i < BuildingImage.Count; i++)
            {
                BuildingImage[i].SetActive(false);
            }
            BuildingImage[GroupManager.Instance.Player.MyCompany.BuildingNumber-1].SetActive(true);
            OpenUI.SetActive(true);
        }

    }
    /// <summary>
    /// The game is found through the parent UIObjectGameBar. This button is kept as
    /// MenuManager.CurrentGame, because the budget, stop and resume buttons act on the game through
    /// it. The budget resets to 0 and the slider to 0, with confirm off.
    /// </summary>
    public void ButtonEvent_OpenAdCampaign()
    {
        GameInformation Selected_Game = this.GetComponentInParent<UIObjectGameBar>().Game;
        MenuManager.Instance.CurrentGame = this;

        MenuManager.Instance.HowMuchBudget = 0;
        TranslateManager.Instance.Game_AdBudget(Selected_Game);

        if (ChangeAssetSlider != null)
        {
            ChangeAssetSlider.value = 0;
            ButtonInteracitve.interactable = false;
        }

        // Only a game that already has budget shows a control. A running campaign shows pause, a
        // stopped one shows resume, and a game with no budget shows neither.
        if (Selected_Game.AdBudget > 0)
        {
            if (Selected_Game.isOnAdCampaign)
            {
                MenuManager.Instance.ActiveAd.SetActive(false);
                MenuManager.Instance.PauseAd.SetActive(true);
            }
            else
            {
                MenuManager.Instance.ActiveAd.SetActive(true);
                MenuManager.Instance.PauseAd.SetActive(false);
            }
        }
        else
        {
            MenuManager.Instance.ActiveAd.SetActive(false);
            MenuManager.Instance.PauseAd.SetActive(false);
        }

        MenuManager.Instance.AdCampaign.SetActive(true);
    }
    /// <summary>
    /// The budget is company cash times the slider value: 8,000 at 0.25 gives 2,000. With cash of 0
    /// or less nothing updates, so HowMuchBudget keeps its last value, 0 after opening.
    /// </summary>
    public void ButtonEvent_SetBudget()
    {
        if (GroupManager.Instance.Player.MyCompany.CompanyCash > 0)
        {
            TranslateManager.Instance.Game_AddBudget.text = string.Format("{0:#,##0} fab", GroupManager.Instance.Player.MyCompany.CompanyCash * ChangeAssetSlider.value);
            MenuManager.Instance.HowMuchBudget = GroupManager.Instance.Player.MyCompany.CompanyCash * ChangeAssetSlider.value;
        }

    }
    /// <summary>
    /// Adds HowMuchBudget to the game's AdBudget and starts the campaign. Tutorial step 8.3 moves
    /// to 8.4, and the guide opens at any tutorial step.
    /// </summary>
    public void ButtonEvent_AddBudget()
    {
        MenuManager.Instance.CurrentGame.GetComponentInParent<UIObjectGameBar>().Game.AdBudget += MenuManager.Instance.HowMuchBudget;
        MenuManager.Instance.CurrentGame.GetComponentInParent<UIObjectGameBar>().Game.ActiveAdCampaign();

        if (DataManager.Instance.isNew)
        {
            if(TutorialManager.Instance.TutorialNumber == 8.3f)
            {
                TutorialManager.Instance.TutorialNumber = 8.4f;
            }
            TutorialManager.Instance.GuideImage_Open();
        }

        Close.SetActive(false);
    }
    /// <summary>
    /// The pause and resume buttons only change the game's campaign state and swap the two controls
    /// before the panel closes.
    /// </summary>
    public void ButtonEvent_StopAdCampaign()
    {
        MenuManager.Instance.CurrentGame.GetComponentInParent<UIObjectGameBar>().Game.isOnAdCampaign = false;
        MenuManager.Instance.ActiveAd.SetActive(true);
        MenuManager.Instance.PauseAd.SetActive(false);

        MenuManager.Instance.AdCampaign.SetActive(false);
    }
    public void ButtonEvent_ActiveAdCampaign()
    {
        MenuManager.Instance.CurrentGame.GetComponentInParent<UIObjectGameBar>().Game.ActiveAdCampaign();

        MenuManager.Instance.PauseAd.SetActive(false);
        MenuManager.Instance.ActiveAd.SetActive(true);

        MenuManager.Instance.AdCampaign.SetActive(false);
    }
    /// <summary>
    /// Turns on the first three guide objects.
    /// </summary>
    public void ButtonEvent_GameNumberAnimation()
    {
        TutorialGuide1.SetActive(true);
        TutorialGuide2.SetActive(true);
        TutorialGuide3.SetActive(true);
    }

    /// <summary>
    /// In the tutorial the step picks the panel, not CompanyInformation_Number: panel 1 for steps
    /// 1.1 to 3.3, panel 7 for 5.1, 5.35, 5.4, 10.1 and 10.4, panel 6 for 6.1 and panel 8 for 8.1.
    /// Steps 1.1, 5.1, 6.1, 8.1 and 10.1 also move on, and 5.35 moves back to 5.3. At any other
    /// step only the guide reopens.
    /// </summary>
    public void ButtonEvent_CompanyInformationUI()
    {
        if (DataManager.Instance.isNew)
        {
            if (TutorialManager.Instance.TutorialNumber == 1.1f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
                TutorialManager.Instance.TutorialNumber = 1.2f;
            }
            if (TutorialManager.Instance.TutorialNumber == 1.3f) //Choose Profile_Player
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 2.1f) //Change Name_Company
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 2.2f) //Change Logo_Company
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 3.1f) // Invest to Company
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 3.2f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 3.3f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(1);
            }
            if (TutorialManager.Instance.TutorialNumber == 5.1f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(7);
                TutorialManager.Instance.TutorialNumber = 5.3f;
            }   
            if (TutorialManager.Instance.TutorialNumber == 5.35f)
            {
                TutorialManager.Instance.TutorialNumber = 5.3f;
                UIAnimationManager.Instance.CompanyInformationUI(7);
            }
            if (TutorialManager.Instance.TutorialNumber == 5.4f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(7);
            }
            if (TutorialManager.Instance.TutorialNumber == 6.1f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(6);
                TutorialManager.Instance.TutorialNumber = 6.3f;
            }
            if (TutorialManager.Instance.TutorialNumber == 8.1f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(8);
                TutorialManager.Instance.TutorialNumber = 8.3f;
            }
            if (TutorialManager.Instance.TutorialNumber == 10.1f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(7);
                TutorialManager.Instance.TutorialNumber = 10.3f;
            }
            if (TutorialManager.Instance.TutorialNumber == 10.4f)
            {
                UIAnimationManager.Instance.CompanyInformationUI(7);
                TutorialManager.Instance.GuideImage[32].Active();
            }

            TutorialManager.Instance.GuideImage_Open();
        }
        else
        {
            UIAnimationManager.Instance.CompanyInformationUI(CompanyInformation_Number);
        }
    }
    /// <summary>
    /// Closes every open panel before opening panel CompanyInformation_Number. Tutorial moves:
    /// panel 6 at 6.2 goes to 6.3, panel 7 at 5.2 or 10.2 goes to 5.3 or 10.3, and panel 8 at 8.2
    /// goes to 8.3.
    /// </summary>
    public void ButtonEvent_CompanyInformationUI_Inside()
    {
        MenuManager.Instance.Resolution_Current.CloseAll();

        UIAnimationManager.Instance.CompanyInformation_NumberCheck(CompanyInformation_Number);

        if (DataManager.Instance.isNew)
        {
            if(CompanyInformation_Number == 6)
            {
                // Close is hidden on panel 6 at every tutorial step except 6.5.
                if(TutorialManager.Instance.TutorialNumber != 6.5f)
                {
                    Close.SetActive(false);
                    if (TutorialManager.Instance.TutorialNumber == 6.2f)
                    {
                        OpenUI.SetActive(true);
                        TutorialManager.Instance.TutorialNumber = 6.3f;
                        TutorialManager.Instance.GuideImage_Open();
                    }
                }
            }
            if(CompanyInformation_Number == 7)
            {
                if(TutorialManager.Instance.TutorialNumber == 5.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 5.3f;
                    TutorialManager.Instance.GuideImage_Open();
                }
                if (TutorialManager.Instance.TutorialNumber == 10.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 10.3f;
                    TutorialManager.Instance.GuideImage_Open();
                }
            }
            if(CompanyInformation_Number == 8)
            {
                if (TutorialManager.Instance.TutorialNumber == 8.2f)
                {
                    TutorialManager.Instance.TutorialNumber = 8.3f;
                    TutorialManager.Instance.GuideImage_Open();
                }

            }
        }
    }
    /// <summary>
    /// The settings panel works like the company panel. The inside version closes the open settings
    /// panels first.
    /// </summary>
    public void ButtonEvent_SettingInformationUI()
    {
        UIAnimationManager.Instance.SettingInformation_NumberCheck(CompanyInformation_Number);
    }
    public void ButtonEvent_SettingInformationUI_Inside()
    {
        MenuManager.Instance.Resolution_Current_Setting.CloseAll();

        UIAnimationManager.Instance.SettingInformation_NumberCheck(CompanyInformation_Number);
    }
    /// <summary>
    /// In the tutorial, steps 3.1 to 5.4 and 10.4 to 10.5 manage the guide themselves and clear
    /// Not_Close_UI. Any other step closes the guide through the flag; at 1.2 it closes twice. Step
    /// 10.5 moves to 10.6. Every call then closes all open panels and hides Close.
    /// </summary>
    public void ButtonEvent_CloseUI()
    {
        if (DataManager.Instance.isNew)
        {
            if(DataManager.Instance.isNew)
            {
                bool Not_Close_UI = true;

                if (TutorialManager.Instance.TutorialNumber == 1.2f)
                {
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 3.1f) // Invest to Company
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 3.2f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 3.3f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 3.4f)
                {
                    Not_Close_UI = false;
                    OpenUI.SetActive(true);
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 5.3f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 5.35f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage[0].Active();
                    TutorialManager.Instance.GuideImage[13].InActive();
                }
                if (TutorialManager.Instance.TutorialNumber == 5.4f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage_Close();
                }
                if (TutorialManager.Instance.TutorialNumber == 10.4f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.GuideImage[0].Active();
                    TutorialManager.Instance.GuideImage[32].InActive();
                }
                if(TutorialManager.Instance.TutorialNumber == 10.5f)
                {
                    Not_Close_UI = false;
                    TutorialManager.Instance.TutorialNumber = 10.6f;
                    TutorialManager.Instance.GuideImage_Open();
                }
                if(Not_Close_UI)
                {
                    TutorialManager.Instance.GuideImage_Close();
                }
            }
        }
        MenuManager.Instance.Resolution_Current.CloseAll();
        Close.SetActive(false);
    }
    public void ButtonEvent_Celebrate()
    {
        AcheivementManager.Instance.CelebratePlayer();
    }
    public void ButtonEvent_Open()
    {
        OpenUI.SetActive(true);
    }
    public void ButtonEvent_Close()
    {
        OpenUI.SetActive(false);
    }
    public void ButtonEvent_MyLanguage()
    {
        // The slot key field holds the language value for this button, and the whole UI is
        // translated again right away.
        TranslateManager.Instance.MyLanguage = WhichTeam;
        TranslateManager.Instance.TranslateLanguage();
        Close.SetActive(false);
    }
    /// <summary>
    /// The sharing component whose camera mode is switched off after a share.
    /// </summary>
    public NatShareSharingButton Camera;
    /// <summary>
    /// Gives 1,000 cash only while the share counter is above 0, but lowers the counter on every
    /// press. From 1, the first share pays and leaves 0; the next pays nothing and leaves -1.
    /// </summary>
    public void ButtonEvent_Share()
    {
        if(AdManager.Instance.TheNumberOfShare > 0)
        {
            GroupManager.Instance.Player.PlayerCash += 1000f;
        }
        AdManager.Instance.TheNumberOfShare--;

        Camera.InActiveCameraMode();

        AlarmManager.Instance.CancelCheckIfThereAreOthers(AlarmNumber);
    }
    public void Acheivement_GetReward()
    {
        // CompanyInformation_Number is reused as the achievement index.
        AcheivementManager.Instance.UpdatedReward(CompanyInformation_Number);
    }
    public void Setting_Rank()
    {
        SocialRankManager.Instance.ShowLeaderBoard();
    }
    /// <summary>
    /// The two sudden variants open the rating page or the survey, then close this alarm.
    /// Setting_SuddenRateClose only closes it.
    /// </summary>
    public void Setting_SuddenOpenRate()
    {
        Setting_OpenRate();
        AlarmManager.Instance.CancelCheckIfThereAreOthers(AlarmNumber);
    }
    public void Setting_SuddenOpenSurvey()
    {
        Setting_OpenSurvey();
        AlarmManager.Instance.CancelCheckIfThereAreOthers(AlarmNumber);
    }
    public void Setting_SuddenRateClose()
    {
        AlarmManager.Instance.CancelCheckIfThereAreOthers(AlarmNumber);
    }
    public void Setting_OpenRate()
    {
        // FinishRate is set as soon as the store page opens; whether a rating was left is not
        // checked.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.tycoon");
        DataManager.Instance.FinishRate = true;
    }
    public void Setting_OpenLostInSpace()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.spacegame");
    }
    public void Setting_OpenFacebook()
    {
        // Each social link pays 1,000 cash only the first time. The achievement flag is set before
        // the reward, then the alert marks are rechecked and the celebration plays.
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
        if(!AcheivementManager.Instance.C_Facebook)
        {
            AcheivementManager.Instance.C_Facebook = true;
            GroupManager.Instance.Player.PlayerCash += 1000f;
            AcheivementManager.Instance.RedAlarmCheck();
            AcheivementManager.Instance.CelebratePlayer();
        }
    }
    public void Setting_OpenYoutube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID/videos");
        if (!AcheivementManager.Instance.C_Youtube)
        {
            AcheivementManager.Instance.C_Youtube = true;
            GroupManager.Instance.Player.PlayerCash += 1000f;
            AcheivementManager.Instance.RedAlarmCheck();
            AcheivementManager.Instance.CelebratePlayer();
        }
    }
    public void Setting_OpenInstagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
        if (!AcheivementManager.Instance.C_Instagram)
        {
            AcheivementManager.Instance.C_Instagram = true;
            GroupManager.Instance.Player.PlayerCash += 1000f;
            AcheivementManager.Instance.RedAlarmCheck();
            AcheivementManager.Instance.CelebratePlayer();
        }
    }
    public void Setting_OpenTwitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
        if (!AcheivementManager.Instance.C_Twitter)
        {
            AcheivementManager.Instance.C_Twitter = true;
            GroupManager.Instance.Player.PlayerCash += 1000f;
            AcheivementManager.Instance.RedAlarmCheck();
            AcheivementManager.Instance.CelebratePlayer();
        }
    }
    public void Setting_OpenSurvey()
    {
        Application.OpenURL("https://docs.google.com/forms/d/e/EXAMPLE_SURVEY_FORM_ID/viewform");
    }
    public void Setting_BugReport()
    {
        Application.OpenURL("https://docs.google.com/forms/d/e/EXAMPLE_BUG_REPORT_FORM_ID/viewform");
    }
    /// <summary>
    /// Switches background music mute, keeping the isBGMMute flag and the AudioSource's mute in
    /// step.
    /// </summary>
    public void Setting_Mute()
    {
        if (SoundManager.instance.isBGMMute == false)
        {
            SoundManager.instance.isBGMMute = true;
            SoundManager.instance.BGmusicAudio.mute = true;
        }
        else
        {
            SoundManager.instance.isBGMMute = false;
            SoundManager.instance.BGmusicAudio.mute = false;
        }
    }


    //Shake Effect
    IEnumerator ShakeIt()
    {
        // Runs once per frame while the amplitude is above zero. Position is a random point within
        // that radius around the captured position, and each rotation component moves by up to 0.2
        // times the amplitude. The amplitude drops by shakeDecay per frame, giving about 20 frames
        // with the defaults.
        while(shake_intensity > 0)
        {
            transform.localPosition = ShakingPosition + Random.insideUnitSphere * shake_intensity;
            transform.localRotation = new Quaternion(ShakingRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                      ShakingRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                      ShakingRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                                      ShakingRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            shake_intensity -= shakeDecay;

            yield return null;
        }
        ShakingStopped();

        yield return null;
    }

    /// <summary>
    /// Writes originRotation, the inspector value, not the ShakingRotation that Shake captured.
    /// </summary>
    void ShakingStopped()
    {
        transform.localRotation = originRotation;
    }

    /// <summary>
    /// Captures the current local pose as the center of the shake and starts the amplitude at
    /// shakeStrength. StartCoroutine is called by name, so the string must match the ShakeIt
    /// method.
    /// </summary>
    public void Shake()
    {
        ShakingPosition = transform.localPosition;
        ShakingRotation = transform.localRotation;
        shake_intensity = shakeStrength;
        // A second call while one is running starts a second loop over the same fields, which makes
        // the decay twice as fast.
        StartCoroutine("ShakeIt");
    }
}
