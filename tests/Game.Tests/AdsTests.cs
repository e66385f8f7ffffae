/*
 * Plays the tutorial to its end and then checks each rewarded-video feature: the name, portrait
 * and logo changes behind their alarms, the development, training and construction speed-ups, the
 * free review, the subsidy, and the interstitial and banner. Each test reads an event's logged
 * count before acting and checks that it rose by one, because the tutorial logs events too.
 * Ten-second waits between videos let the next one load, and a no-ads player's change goes through
 * without one. Countdowns such as FreeReviewAdTime and SubsidyAdTime are set short directly, so
 * their panels appear within a few seconds.
 */
using System.Linq;
using Facebook.Unity;
using Xunit;

// Rewarded videos, interstitials, the banner, the free review and the subsidy.
public class AdsTests : GameTest
{
    // The whole tutorial as a new player plays it: company, staff, a game, its ad campaign, the free review, a training.
    void PlayTutorial()
    {
        string[] names = TutorialToLaunch();
        Do("click Game_DevelopingList", "click Game_SpeedUp", "wait 3", "click Top_Profile", "click Game_AdCampaign",
            "slide Ad_Slider 0.1", "click Ad_AddBudget", "click Company_Close", "wait 1", "click FreeReview_Request", "click FreeReview_GuideOK",
            "click Top_Profile", "click " + names[0] + "/Staff_Train", "click Staff_TrainDev", "click Company_Close", "click Staff_TrainingList",
            "click Staff_SpeedUp", "wait 2", "click Tutorial_Finish");
        Assert.False(DataManager.Instance.isNew);
    }

    /// <summary>
    /// Counts how often an event name appears in FB.LoggedEvents. Tests compare this count before
    /// and after an action rather than relying on totals.
    /// </summary>
    static int Logged(string appEvent) { return FB.LoggedEvents.Count(e => e == appEvent); }

    [Fact]
    public void ChangesGoThroughTheirAlarmAndAWatchedVideo()
    {
        PlayTutorial();
        int videos = Logged("RV_UserNameChanged");
        Do("click Top_Profile", "type Player_NameInput Bob", "click Player_ChangeName");
        // The click alone changes nothing: alarm 0 must be confirmed first, and the confirmation
        // logs RV_UserNameChanged once.
        Assert.True(AlarmShown(0));
        Do("click Alarm0_Confirm");
        Assert.Equal("Bob", Player.PlayerName);
        Assert.False(AlarmShown(0));
        Assert.Equal(videos + 1, Logged("RV_UserNameChanged"));

        // The next video is still loading: alarm 4 shows at once over alarm 2, and nothing changes.
        Do("type Company_NameInput Bob Games", "click Company_ChangeName", "click Alarm2_Confirm");
        Assert.True(AlarmShown(4) && AlarmShown(2));
        Assert.Equal("Alice Games", Player.MyCompany.CompanyName);

        // Once alarm 4 is closed, ten seconds let a video load, so the same confirmation now
        // renames the company.
        Do("click Alarm4_Close", "wait 10", "click Alarm2_Confirm");
        Assert.Equal("Bob Games", Player.MyCompany.CompanyName);
        Assert.DoesNotContain(AlarmManager.Instance.Alarms, a => a.activeSelf); // no stale alarm after the video
        // Each further change waits ten seconds first so a video is ready. The portrait uses alarm
        // 1 and the logo alarm 3.
        Do("wait 10", "click Player_ProfileOpen", "click Player_Portrait5", "click Alarm1_Confirm");
        Assert.Equal(5, Player.PlayerProfile);
        Do("wait 10", "click Company_LogoOpen", "click Company_Logo6", "click Alarm3_Confirm");
        Assert.Equal(6, Player.CompanyLogo);

        // A no-ads player's confirmation renames at once, with no wait for a video to load.
        IAPManager.Instance.isNoAdUser = true;
        Do("type Player_NameInput Carol", "click Player_ChangeName", "click Alarm0_Confirm");
        Assert.Equal("Carol", Player.PlayerName);
    }

    [Fact]
    public void ACompanyLeftUnnamedIsNamedAtOnceAfterTheTutorial()
    {
        FirstSteps();
        Do("type Company_NameInput", "click Company_ChangeName"); // named with nothing during the tutorial
        Assert.Equal("", Player.MyCompany.CompanyName);
        DataManager.Instance.isNew = false; // the rest of the tutorial is not played here
        TutorialManager.Instance.GuideImage_Open();
        // After the tutorial the empty name is replaced by the typed one without any alarm to
        // confirm, and the player's own name is untouched.
        Do("type Company_NameInput Nova", "click Company_ChangeName");
        Assert.Equal("Nova", Player.MyCompany.CompanyName);
        Assert.Equal("Alice", Player.PlayerName);
    }

    [Fact]
    public void SpeedUpsOfADevelopmentATrainingAndAConstructionAfterAWatchedVideo()
    {
        PlayTutorial();
        // Read beforehand so each speed-up can be checked to log its event exactly once.
        int game0 = Logged("RV_GameDevelope"), training0 = Logged("RV_StaffEducation"), building0 = Logged("RV_Building");
        // Skip(1) leaves out the first staff member, so the three named people fill the developer,
        // designer and PM slots.
        NewProject("Comet", Player.MyCompany.CompanyStaff.Skip(1).Select(p => p.StaffName).ToArray());
        Do("click Game_Launch");
        GameInformation game = GroupManager.Instance.OnDeveloping.Single();
        Do("click Game_DevelopingList", "click Game_SpeedUp", "wait 2");
        Assert.Empty(GroupManager.Instance.OnDeveloping);
        Assert.Contains(game, GroupManager.Instance.RankGame);
        Assert.Equal(game0 + 1, Logged("RV_GameDevelope"));

        StaffInformation person = Player.MyCompany.CompanyStaff[1];
        // Trains the second staff member; the ten seconds before the speed-up let a video load.
        Do("click Top_Profile", "click Tab_Staff", "click " + person.StaffName + "/Staff_Train", "click Staff_TrainDesign",
            "click Company_Close", "click Staff_TrainingList", "wait 10", "click Staff_SpeedUp", "wait 2");
        Assert.Empty(GroupManager.Instance.OnEducating);
        Assert.Equal(training0 + 1, Logged("RV_StaffEducation"));

        Player.PlayerCash = 30000; // the player's savings pay for the next level
        // Investing all 30000 covers the 20000 price of the next level.
        Do("click Top_Profile", "click Player_InvestOpen", "slide Invest_Slider 1", "click Player_Invest", "click Tab_Asset",
            "click Company_ConstructOpen", "click Company_Construct", "click Player/Company(Clone)");
        Assert.True(Player.MyCompany.isOnConstruction);
        Do("wait 10", "click Company_SpeedUp", "wait 2");
        Assert.False(Player.MyCompany.isOnConstruction);
        // One level above the tutorial's first building, with the construction video logged once.
        Assert.Equal(2, Player.MyCompany.BuildingNumber);
        Assert.Equal(building0 + 1, Logged("RV_Building"));
    }

    [Fact]
    public void FreeReviewTurnsViewersIntoDownloadsAfterAVideo()
    {
        PlayTutorial();
        var panels = AdManager.Instance.FreeReview;
        Do("wait 70"); // the tutorial's free review runs out
        Assert.False(AdManager.Instance.FreeReviewEffect_On);
        // A shortened countdown makes the offer panel appear within the next four seconds.
        AdManager.Instance.FreeReviewAdTime = 3;
        Do("wait 4");
        Assert.True(panels.FreeReview.activeSelf);

        GameInformation game = Player.MyCompany.CompanyGame.Single();
        int downloads = game.Download, boosts = Logged("RV_InfluenceMarketing");
        Do("click FreeReview_Request");
        Assert.True(AdManager.Instance.FreeReviewEffect_On);
        Assert.Same(game, AdManager.Instance.WhichGame);
        // The number of viewers is drawn for the review; the seeded random draws make the run
        // repeatable.
        int viewers = AdManager.Instance.Subscriber;
        Assert.InRange(viewers, 300, 9999);
        Do("wait 5");
        // Five seconds later some viewers have become downloads, and the offer countdown has
        // restarted from about 300 s.
        Assert.True(AdManager.Instance.Subscriber < viewers);
        Assert.True(game.Download > downloads);
        Assert.False(panels.FreeReview.activeSelf); // back, counting down again
        Assert.InRange(AdManager.Instance.FreeReviewAdTime, 290f, 300f);

        Do("wait 60");
        Assert.False(AdManager.Instance.FreeReviewEffect_On);
        Assert.False(panels.FreeReview_On_GameObject.gameObject.activeSelf);
        // For example, 1000 viewers give 16 downloads a second (16.67 rounded down), so 60 s give
        // 960, above the bound of 940.
        Assert.True(game.Download - downloads >= viewers - 60); // a sixtieth of the viewers a second, rounded down
        Assert.Equal(boosts + 1, Logged("RV_InfluenceMarketing"));
    }

    [Fact]
    public void SubsidyPanelSlidesInAndPaysAfterAVideo()
    {
        PlayTutorial();
        var panels = AdManager.Instance.FreeReview;
        // Shortened so the panel slides in within the six-second wait and stops at its target
        // position.
        AdManager.Instance.SubsidyAdTime = 5;
        Do("wait 6");
        Assert.True(panels.Subsidy.activeSelf);
        Assert.Equal(panels.SubsidytargetPos.position, panels.Subsidy.transform.position);

        float cash = Player.MyCompany.CompanyCash;
        int subsidies = Logged("RV_Subsidy");
        Do("click Subsidy_Request");
        // Requesting opens the claim panel; only the claim pays.
        Assert.True(panels.GetSubsidy.activeSelf);
        Do("click Subsidy_Claim");
        Assert.InRange(Player.MyCompany.CompanyCash - cash, 1990f, 2200f); // with the 0.4 s of running costs and game revenue
        Assert.Equal(2000f, Player.MyCompany.CompanySubsidy);
        Assert.Equal(subsidies + 1, Logged("RV_Subsidy"));

        // Two seconds after the claim, the panel is back at its starting position and hidden, and
        // its countdown has restarted.
        Do("wait 2");
        Assert.False(panels.Subsidy.activeSelf);
        Assert.Equal(panels.SubsidyoriginalPos.position, panels.Subsidy.transform.position);
        Assert.InRange(AdManager.Instance.SubsidyAdTime, 290f, 300f); // counting down again
        // Shortened again to check that the offer comes back.
        AdManager.Instance.SubsidyAdTime = 3;
        Do("wait 4");
        Assert.True(panels.Subsidy.activeSelf);
    }

    [Fact]
    public void InterstitialAfterMenuClicksAndBannerAfterTheTutorial()
    {
        // No banner is shown before the tutorial is done.
        Assert.False(AdNetwork.BannerShowing);
        PlayTutorial();
        Assert.True(AdNetwork.BannerShowing);
        int shown = Logged("Interstitial");
        // LetmeShowyou_Interstitial menu openings show no interstitial yet; the next one does.
        // Afterwards the click counter is back at 0 and the ad is no longer ready.
        for (int i = 0; i < AdManager.Instance.LetmeShowyou_Interstitial; i++)
            Do("click Top_Profile", "click Company_Close");
        Assert.Equal(shown, Logged("Interstitial"));
        Do("click Top_Profile");
        Assert.Equal(shown + 1, Logged("Interstitial"));
        Assert.Equal(0, AdManager.Instance.LetMeShowyou);
        Assert.False(AdManager.Instance.isISReady);

        // After quitting, a new run loads the save; the banner stays hidden until about six
        // seconds have passed.
        Do("quit");
        NewRun(); // a resumed game shows the banner again
        Assert.False(AdNetwork.BannerShowing);
        Do("wait 6");
        Assert.True(AdNetwork.BannerShowing);
    }
}
