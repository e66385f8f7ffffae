using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh game for each test: its own PlayerPrefs file, the scene the Player builds, and the typed commands.
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected Shell shell;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7); // the same draws every run
        NewRun();
    }

    public void Dispose() { File.Delete(prefs); }

    // A new run of the Player on the same PlayerPrefs file.
    protected void NewRun()
    {
        EngineHost.Reset();
        GameScene.Build();
        shell = new Shell();
    }

    protected string Do(params string[] lines) { return string.Concat(lines.Select(l => shell.Execute(l))); }

    protected static PlayerInformation Player { get { return GroupManager.Instance.Player; } }
    protected static CompanyInformation Company { get { return Player.MyCompany; } }
    protected static float Step { get { return TutorialManager.Instance.TutorialNumber; } }

    protected static bool AlarmShown(int number) { return AlarmManager.Instance.Alarms[number].activeSelf; }
    protected static int Confetti() { return EngineHost.AllObjects.Count(g => g.activeInHierarchy && g.GetComponent<CelebrationInformation>() != null); }

    // Greeting, name, portrait, reward, company name, logo; leaves the invest panel open at step 3.2.
    protected void FirstSteps()
    {
        Do("wait 3", "click Tutorial_Greeting", "click Top_Profile");
        Assert.Equal(1.2f, Step);
        Do("type Player_NameInput Alice", "click Player_ChangeName");
        Assert.Equal(1.3f, Step);
        Do("click Player_ProfileOpen", "click Player_Portrait3");
        Assert.Equal(2f, Step);
        Do("click Player_Reward");
        Assert.Equal(2.1f, Step);
        Do("type Company_NameInput Alice Games", "click Company_ChangeName");
        Assert.Equal(2.2f, Step);
        Do("click Company_LogoOpen", "click Company_Logo4", "click Player_InvestOpen");
        Assert.Equal(3.2f, Step);
    }

    // The first steps, 4000 invested, the reward's alarm closed, and the tutorial over (not played here).
    protected void Founded()
    {
        FirstSteps();
        Do("slide Invest_Slider 0.8", "click Player_Invest", "click Company_Close", "click Alarm15_Close");
        DataManager.Instance.isNew = false;
    }

    // The building under construction finished, as its speed-up does.
    protected void FinishBuilding()
    {
        Company.NextBuilding_ConstrucTime = 0.01f;
        Do("wait 2");
    }

    // Saved, a new run, and the save loaded.
    protected void Restart()
    {
        Do("quit");
        NewRun();
        Do("wait 6");
    }

    // Founded, its first building finished (or still going up), saved and loaded again: the normal interface.
    protected void LoadedCompany(bool built = true)
    {
        Founded();
        if (built) FinishBuilding();
        Restart();
    }

    // The tutorial played up to the launch of its first game, "Rocket", made by three hired candidates and the founder;
    // gives the three names.
    protected string[] TutorialToLaunch()
    {
        FirstSteps();
        Do("click Alarm15_Close", "slide Invest_Slider 0.8", "click Player_Invest", "click Company_Close", "click Player/Company(Clone)",
            "click Company_SpeedUp", "wait 2", "click Top_Profile", "click Staff_RecruitOpen");
        string[] names = MenuManager.Instance.StaffRecruitViewportManager.UIObject.Take(3).Select(c => c.Staff.StaffName).ToArray();
        Do(names.Select(n => "click " + n + "/Staff_Hire").ToArray());
        Do("click Staff_RecruitClose");
        NewProject("Rocket", names);
        Do("click Game_Launch");
        return names;
    }

    // Names the project, picks the puzzle genre and puts the three people into the first developer, designer and PM
    // slots and the founder into the marketer's, page by page.
    protected void NewProject(string name, params string[] staff)
    {
        Do("click Top_Profile", "click Tab_NewProject", "type Game_NameInput " + name, "click Game_PageNext", "click Game_GenreOpen",
            "click Genre_Puzzle");
        Do("click Game_PageNext", "click Game_AddDev1", "click " + staff[0] + "/Staff_Select");
        Do("click Game_PageNext", "click Game_AddDesigner1", "click " + staff[1] + "/Staff_Select");
        Do("click Game_PageNext", "click Game_AddPM1", "click " + staff[2] + "/Staff_Select");
        Do("click Game_PageNext", "click Game_AddMarketer1", "click Staff_Select");
    }
}
