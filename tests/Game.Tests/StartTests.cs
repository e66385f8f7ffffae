/*
 * Checks a new game from its first frames through the tutorial's first investment, then a save and
 * a reload. Each test drives the game through typed commands passed to Do and reads the managers'
 * singletons to see the result. The third test quits, starts a new run and moves the saved quit
 * time back before loading. This makes the restored game look as though time passed while it was
 * closed. It then does the same for a pause and resume.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A new game's start and its first investment, and save and resume, played through the Player's typed commands.
public class StartTests : GameTest
{
    [Fact]
    public void ANewGameLoadsAndTheTutorialAsksToInvestAtLeast4000()
    {
        Do("wait 3");
        // After three seconds of waiting, the loading bar must be full and the loading scene
        // hidden, so the game has finished loading before any tutorial checks.
        Assert.Equal(1f, DataManager.Instance.LoadingBar.fillAmount);
        Assert.False(DataManager.Instance.LoadingScene.activeSelf);
        Assert.Equal(1f, Step);
        Assert.True(TutorialManager.Instance.Greeting.activeInHierarchy);
        Assert.InRange(MarketManager.Instance.MAGlobalMarket.Count, 5, 20);
        Assert.True(MarketManager.Instance.isOnCompanyMarketShare);
        Assert.InRange(AdManager.Instance.FreeReviewAdTime, 0.1f, 600f);
        Assert.InRange(AdManager.Instance.SubsidyAdTime, 0.1f, 600f);

        FirstSteps();
        var names = GroupManager.Instance.Competitor.Select(c => c.MyCompany.CompanyName).ToList();
        // Blank names are dropped before counting, so this needs eight different non-empty rival
        // company names, not just eight entries.
        Assert.Equal(8, names.Where(n => n != "").Distinct().Count());
        Do("slide Invest_Slider 0.5"); // less than 4,000: the tutorial's invest stays off
        Assert.DoesNotContain("Player_Invest ", Do("buttons Invest"));
        Assert.Equal(3.2f, Step);
    }

    [Fact]
    public void ANameFirstLeftBlankFoundsTheCompaniesOnce()
    {
        Do("wait 3", "click Tutorial_Greeting", "click Top_Profile", "click Player_ChangeName", "type Player_NameInput Alice", "click Player_ChangeName");
        Assert.Equal("Alice", Player.PlayerName);
        // The test expects exactly nine entries after the name is set, typed and confirmed once.
        Assert.Equal(9, GroupManager.Instance.CarPersonAnimation.Count);
    }

    [Fact]
    public void QuitSavesANewRunLoadsAndResumeTakesTheTimeAway()
    {
        FirstSteps();
        Do("slide Invest_Slider 0.8", "click Player_Invest", "click Company_Close");
        Assert.Equal(4.1f, Step);
        DataManager.Instance.isNew = false; // until the tutorial plays to its end
        TranslateManager.Instance.MyLanguage = "Korean";
        AcheivementManager.Instance.C_Facebook = true;
        AcheivementManager.Instance.CurrentProcess[2] = 5;
        var rivals = GroupManager.Instance.Competitor.Select(c => c.PlayerName + "/" + c.MyCompany.CompanyName).ToList();
        float building = Player.MyCompany.NextBuilding_ConstrucTime;
        Do("quit");

        NewRun(); // 100 s later
        // Moving the saved quit time back by 100 makes the load count 100 seconds of absence.
        PlayerPrefs.SetInt("BeforeQuitDate", PlayerPrefs.GetInt("BeforeQuitDate") - 100);
        Do("wait 6");
        Assert.True(DataManager.Instance.DataLoadFinished);
        Assert.False(DataManager.Instance.isNew);
        // The step reached before quitting must come back unchanged after loading.
        Assert.Equal(4.1f, Step);
        Assert.Equal("Korean", TranslateManager.Instance.MyLanguage);
        Assert.True(AcheivementManager.Instance.C_Facebook);
        Assert.Equal(5, AcheivementManager.Instance.CurrentProcess[2]);
        Assert.Equal("Alice", Player.PlayerName);
        Assert.Equal("Alice Games", Player.MyCompany.CompanyName);
        Assert.Equal(3, Player.PlayerProfile);
        Assert.Equal(4, Player.CompanyLogo);
        Assert.Same(UIAnimationManager.Instance.CompanyLogo[4], Player.CompanyProfileScreenLogo.sprite);
        Assert.Equal("Alice", Player.MyCompany.CompanyStaff.Single().StaffName);
        // Rivals are compared as ordered "player/company" strings, so the check fails on a changed
        // order as well as on a changed name.
        Assert.Equal(rivals, GroupManager.Instance.Competitor.Select(c => c.PlayerName + "/" + c.MyCompany.CompanyName));
        Assert.True(Player.MyCompany.isOnConstruction);
        // At least the 100 seconds away must be taken off the construction time, plus up to 10
        // more for the wait. For example, 500 before quitting must land between 390 and 400.
        Assert.InRange(Player.MyCompany.NextBuilding_ConstrucTime, building - 110, building - 100);

        building = Player.MyCompany.NextBuilding_ConstrucTime;
        Do("pause");
        PlayerPrefs.SetInt("BeforeQuitDate", PlayerPrefs.GetInt("BeforeQuitDate") - 30); // 30 s in the background
        Do("resume");
        Assert.True(DataManager.Instance.PauseLoading.activeSelf);
        // Only the 30 seconds in the background, plus up to 3 seconds of slack, may be taken off
        // the construction time.
        Assert.InRange(Player.MyCompany.NextBuilding_ConstrucTime, building - 33, building - 30);
        Do("wait 1");
        // The pause-loading screen shows at once on resume and is gone one second later.
        Assert.False(DataManager.Instance.PauseLoading.activeSelf);
    }
}
