/*
 * Plays the game's tutorial through text commands sent with Do, checking the step it reports and
 * which guides are visible. Shown reads the step numbers of the active guide images. Guided builds
 * on it: it checks the current step and its single guide before running commands. Reopen checks
 * that closing and reopening a panel restores the guides, and First turns a button name into a
 * click on the first matching listed button. The long test walks every step in order, finishes and
 * restarts, while the short one lets timed work end by waiting.
 */
using System.Linq;
using Xunit;

// The whole tutorial, played by clicking what each guide names, to its end and a restart.
public class TutorialTests : GameTest
{
    // The steps of the guides on screen.
    static float[] Shown() { return TutorialManager.Instance.GuideImage.Where(g => g.gameObject.activeSelf).Select(g => g.CurrentTutorialGuideNumber).ToArray(); }

    // At this step its guide alone is shown and names what the first command touches; then the commands run.
    void Guided(float step, params string[] commands)
    {
        // Both the reported step and the visible guides must match; a second active guide, or one
        // with another number, fails the array comparison.
        Assert.Equal(step, Step);
        Assert.Equal(new[] { step }, Shown());
        // The target is the second space-separated word of the first command, so "click
        // Player/Company(Clone)" gives "Player/Company(Clone)". Only "Company(Clone)", the part
        // after the last slash, must appear in the guides listing; with no slash, LastIndexOf
        // gives -1 and the whole word is used.
        string target = commands[0].Split(' ')[1];
        Assert.Contains(target.Substring(target.LastIndexOf('/') + 1), Do("show Guides"));
        Do(commands);
    }

    // Closing a panel leaves one guide, the one to open it again; opening it brings back the guide shown before.
    void Reopen(string close, string open)
    {
        // Taken before closing, so the later comparison requires the same guides in the same
        // order.
        float[] before = Shown();
        Do(close);
        // Only the count is checked while closed, not the step of the remaining guide.
        Assert.Single(Shown());
        Do(open);
        Assert.Equal(before, Shown());
    }

    // The first of the listed buttons of that name (rows carry their person's name: "Ivan/Staff_Hire").
    string First(string button)
    {
        // Each listed line is split at a double space and only its first field, the button path,
        // is kept. It matches the exact name, a path ending "/name", or "name#..."; if nothing
        // matches, First throws and the test fails.
        string name = Do("buttons " + button).Split('\n').Select(l => l.Split("  ")[0])
            .First(n => n == button || n.EndsWith("/" + button) || n.StartsWith(button + "#"));
        return "click " + name;
    }

    // A game or a training that ended while its step waited leaves nothing to finish: the tutorial goes on to its end.
    [Fact]
    public void AGameAndATrainingThatEndedByThemselvesLetTheTutorialGoOn()
    {
        // names[0] is later used as a row prefix in the form the comment on First shows.
        string[] names = TutorialToLaunch();
        // The long wait lets development end without a speed-up, so opening the developing list
        // lands on 8.1.
        Do("wait 300", "click Game_DevelopingList");
        Assert.Equal(8.1f, Step);
        // The ad, review and training steps run without guide checks. The wait of 1000 lets
        // training end on its own before its list is opened.
        Do("click Top_Profile", "click Game_AdCampaign", "slide Ad_Slider 0.1", "click Ad_AddBudget", "click Company_Close", "wait 1",
            "click FreeReview_Request", "click FreeReview_GuideOK", "click Top_Profile", "click " + names[0] + "/Staff_Train", "click Staff_TrainDev",
            "click Company_Close", "wait 1000", "click Staff_TrainingList");
        Assert.Equal(11.1f, Step);
        Do("click Tutorial_Finish");
        Assert.False(DataManager.Instance.isNew);
    }

    // Along the way, each panel that can be closed is closed and opened again, which must keep the step.
    [Fact]
    public void ANewPlayerClicksWhatTheGuidesNameToTheEndAndARestartResumesTheGame()
    {
        FirstSteps();
        Do("click Alarm15_Close");
        Reopen("click Company_Close", "click Top_Profile");
        Guided(3.2f, "slide Invest_Slider 0.8");
        Guided(3.3f, "click Player_Invest");
        Guided(3.4f, "click Company_Close");
        Guided(4.1f, "click Player/Company(Clone)");
        Reopen("click Construction_Close", "click Player/Company(Clone)");
        Guided(4.2f, "click Company_SpeedUp", "wait 2.5");
        Assert.Equal(1, Player.MyCompany.BuildingNumber);

        Guided(5.1f, "click Tutorial5_Staff");
        Reopen("click Company_Close", "click Tutorial5_Staff");
        Guided(5.3f, "click Staff_RecruitOpen");
        Guided(5.4f, First("Staff_Hire"));
        // Closing the recruit list keeps 5.4, while closing the company panel drops back to 5.3,
        // the step for opening recruitment.
        Reopen("click Staff_RecruitClose", "click Staff_RecruitOpen");
        Guided(5.4f, First("Staff_Hire"));
        Do("click Staff_RecruitClose");
        Reopen("click Company_Close", "click Top_Profile");
        Guided(5.3f, "click Staff_RecruitOpen");
        Guided(5.4f, First("Staff_Hire"));
        Guided(5.5f, "click Staff_RecruitClose");

        Guided(6.2f, "click Tab_NewProject");
        Guided(6.3f, "type Game_NameInput Rocket");
        Guided(6.4f, "click Game_PageNext");
        Reopen("click Company_Close", "click Tutorial6_NewProject");
        Guided(6.3f, "click Game_GenreOpen", "click Genre_Puzzle");
        // For each role, page next shows 6.4 and the add button brings back 6.3.
        foreach (string role in new[] { "Dev1", "Designer1", "PM1", "Marketer1" })
        {
            Guided(6.4f, "click Game_PageNext");
            Guided(6.3f, "click Game_Add" + role);
            Do(First("Staff_Select")); // the list of people stands for the guide
        }
        Guided(6.5f, "click Game_Launch");
        Guided(7.1f, "click Game_DevelopingList");
        // The same button both closes and reopens the developing list.
        Reopen("click Game_DevelopingList", "click Game_DevelopingList");
        Guided(7.2f, "click Game_SpeedUp", "wait 2.5");
        GameInformation game = Player.MyCompany.CompanyGame.Single();
        Assert.False(game.isOnDevelopement);

        Guided(8.1f, "click Tutorial8_Games");
        Reopen("click Company_Close", "click Tutorial8_Games");
        Guided(8.3f, "click Game_AdCampaign", "slide Ad_Slider 0.1", "click Ad_AddBudget");
        // After the 0.1 slider value is added, the budget or the total cost must be above zero.
        Assert.True(game.AdBudget + game.TotalCost > 0);
        Guided(8.4f, "click Company_Close", "wait 1");
        Guided(9.1f, "click FreeReview_Request");
        Assert.True(AdManager.Instance.FreeReviewEffect_On);
        Guided(9.2f, "click FreeReview_GuideOK");

        Guided(10.1f, "click Tutorial10_Staff");
        Guided(10.3f, First("Staff_Train"));
        Reopen("click Company_Close", "click Top_Profile");
        Guided(10.4f, "click Staff_TrainDev");
        StaffInformation trained = GroupManager.Instance.OnEducating.Single();
        Guided(10.5f, "click Company_Close");
        Guided(10.6f, "click Staff_TrainingList");
        Reopen("click Staff_TrainingList", "click Staff_TrainingList");
        Guided(10.7f, "click Staff_SpeedUp", "wait 2.5");
        Assert.Empty(GroupManager.Instance.OnEducating);
        Assert.Equal(1, Player.MyCompany.CompanyTotalEducation);
        Assert.Contains(trained, Player.MyCompany.CompanyStaff);

        // Until Finish is clicked, the step stays 11.1, isNew stays true, the banner is hidden and
        // Confetti reports 0.
        Assert.Equal(11.1f, Step);
        Assert.True(TutorialManager.Instance.FinalGuide.activeSelf);
        Assert.True(DataManager.Instance.isNew);
        Assert.False(AdNetwork.BannerShowing);
        Assert.Equal(0, Confetti());
        Do("click Tutorial_Finish");
        Assert.False(DataManager.Instance.isNew);
        Assert.Equal(20, Confetti());
        Assert.True(AdNetwork.BannerShowing);
        Assert.True(MenuManager.Instance.BottomPanel.activeInHierarchy);
        Assert.All(TutorialManager.Instance.HideAfterTutorial, o => Assert.False(o.activeSelf));
        Assert.All(TutorialManager.Instance.HideDuringTutorial, o => Assert.True(o.activeSelf));
        Assert.False(TutorialManager.Instance.FinalGuide.activeSelf);
        Assert.Equal(4, Player.MyCompany.CompanyStaff.Count);

        // After Restart, the finished tutorial, company name, four staff and the single "Rocket"
        // game must all come back.
        Restart();
        Assert.True(DataManager.Instance.DataLoadFinished);
        Assert.False(DataManager.Instance.isNew);
        Assert.Equal(11.1f, Step);
        Assert.False(TutorialManager.Instance.Greeting.activeInHierarchy);
        Assert.All(TutorialManager.Instance.HideAfterTutorial, o => Assert.False(o.activeSelf));
        Assert.True(MenuManager.Instance.BottomPanel.activeInHierarchy);
        Assert.True(AdNetwork.BannerShowing);
        Assert.Equal("Alice Games", Player.MyCompany.CompanyName);
        Assert.Equal(4, Player.MyCompany.CompanyStaff.Count);
        Assert.Equal("Rocket", Player.MyCompany.CompanyGame.Single().GameName);
    }
}
