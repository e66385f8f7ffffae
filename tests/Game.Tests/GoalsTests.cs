/*
 * Goals, alarms and help pages are driven through typed commands, and each test then checks the
 * managers' state directly. The static properties read the AcheivementManager and AlarmManager
 * instances on every access, so after Restart they point at the new run's objects. CurrentProcess
 * holds one counter per goal, and Target and Reward are read at the same indices, so index 0 pairs
 * the play-time counter with its target and payout. Button and claim listings come from the text
 * that Do returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Goals and their rewards with the celebration, alarms and help pages, and the settings' links,
// played through the Player's typed commands.
public class GoalsTests : GameTest
{
    /// <summary>
    /// Read through Instance on every access rather than cached, so the same property stays valid
    /// after Restart replaces the managers.
    /// </summary>
    static AcheivementManager Goals { get { return AcheivementManager.Instance; } }
    /// <summary>
    /// One progress counter per goal. As the first test asserts, index 0 grows by one per second of
    /// play and index 1 counts buildings.
    /// </summary>
    static List<int> Process { get { return AcheivementManager.Instance.CurrentProcess; } }
    static List<GameObject> Alarms { get { return AlarmManager.Instance.Alarms; } }
    static List<GameObject> Helps { get { return AlarmManager.Instance.Helps; } }

    /// <summary>
    /// True only when StarAnimation has an Animation_Star child and that child's object is active
    /// in the hierarchy. A missing component fails the pattern and gives false rather than
    /// throwing.
    /// </summary>
    static bool Star() { return MenuManager.Instance.StarAnimation.GetComponentInChildren<Animation_Star>() is Animation_Star s && s.gameObject.activeInHierarchy; }

    [Fact]
    public void PlayRaisesGoalsAReachedRewardIsPaidOnceWithBadgeAndCelebration()
    {
        LoadedCompany();
        Assert.Equal(1, Process[1]); // the first building, counted before the save
        int seconds = Process[0];
        Do("wait 5");
        // The one-second margin allows for the wait not lining up with the counter's ticks.
        // Starting at 100, five seconds must land between 104 and 106.
        Assert.InRange(Process[0], seconds + 4, seconds + 6); // a second of running company with cash, each second

        // Visiting every social link collects the links' rewards first, so the red alarm checked
        // next reflects only the play-time goal.
        Do("click Menu_Setting", "click Menu_Settings", "click Setting_Facebook", "click Setting_Youtube", "click Setting_Instagram",
            "click Setting_Twitter", "click Setting_Close", "wait 6");
        Assert.False(Goals.RedAlarm.activeInHierarchy); // nothing waits

        // Three short of the target followed by a four-second wait crosses it. The next assert
        // shows the counter stops at Target[0] instead of running past it.
        Process[0] = Goals.Target[0] - 3; // almost an hour played
        Do("wait 4");
        Assert.Equal(Goals.Target[0], Process[0]);
        Assert.True(Goals.RedAlarm.activeInHierarchy);
        float cash = Player.PlayerCash;
        // The claim button appears in the listing only once the goal is reached.
        Assert.Contains("Goal1_Claim", Do("click Menu_Setting", "click Menu_Goal", "buttons Claim"));
        Do("click Goal1_Claim");
        Assert.Equal(cash + Goals.Reward[0], Player.PlayerCash);
        Assert.Equal(20, Confetti());
        Assert.True(Star());
        Assert.False(Goals.RedAlarm.activeInHierarchy);
        // A second click must be refused, and the cash check after it confirms the reward was not
        // paid twice.
        Assert.Contains("not interactable", Do("click Goal1_Claim"));
        Assert.Equal(cash + Goals.Reward[0], Player.PlayerCash);
        // After seven seconds the confetti count is zero and the star is inactive, so the
        // celebration ends on its own.
        Do("wait 7");
        Assert.Equal(0, Confetti());
        Assert.False(Star());

        // Restart reloads saved state. The reached target, the missing claim button and the quiet
        // alarm together show the claim was saved.
        Restart(); // the claim stays taken in the next run
        Do("click Menu_Setting", "click Menu_Goal");
        Assert.Equal(Goals.Target[0], Process[0]);
        Assert.DoesNotContain("Goal1_Claim", Do("buttons Claim"));
        Assert.False(Goals.RedAlarm.activeInHierarchy);
    }

    [Fact]
    public void AnAlarmOrHelpPageShowsAtOnceOverOthersAndClosesAlone()
    {
        // Changing both names raises alarm pages 0 and 2 together. Closing one must leave the
        // other shown, and the help pages of the profile and staff tabs must behave the same way.
        LoadedCompany();
        Do("click Top_Profile", "type Player_NameInput Bob", "click Player_ChangeName", "type Company_NameInput Bob Games",
            "click Company_ChangeName");
        Assert.True(Alarms[0].activeInHierarchy && Alarms[2].activeInHierarchy);
        Do("click Alarm0_Close");
        Assert.False(Alarms[0].activeInHierarchy);
        Assert.True(Alarms[2].activeInHierarchy);

        Do("click Company_Help", "click Tab_Staff", "click Company_Help");
        Assert.True(Helps[0].activeInHierarchy && Helps[6].activeInHierarchy); // the profile and staff tabs' pages
        Do("click Help0_Close");
        Assert.False(Helps[0].activeInHierarchy);
        Assert.True(Helps[6].activeInHierarchy);
    }

    [Fact]
    public void ClosingAChangesAlarmPutsBackTheNameAndHidesThePicker()
    {
        // Closing the name-change alarm instead of confirming must leave the previous name in the
        // input. Closing the portrait alarm must also hide the picker.
        LoadedCompany();
        Do("click Top_Profile", "type Player_NameInput Dan", "click Player_ChangeName", "click Alarm0_Close");
        Assert.Contains("Player_NameInput input=\"Alice\"", Do("show Profile"));
        Do("click Player_ProfileOpen", "click Player_Portrait5", "click Alarm1_Close");
        Assert.Equal("PortraitPicker is not shown now", Do("show PortraitPicker").Trim());
    }

    [Fact]
    public void SocialLinksPayOnceAndRatingStopsTheRatePrompt()
    {
        // Each link pays 1000 only once. Four links add 4000 in all even though the first is
        // clicked twice, and once all are paid the red alarm goes off.
        LoadedCompany();
        Assert.True(Goals.RedAlarm.activeInHierarchy); // the links' rewards wait
        float cash = Player.PlayerCash;
        string said = Do("click Menu_Setting", "click Menu_Settings", "click Setting_Facebook");
        Assert.Contains("OpenURL: https://www.facebook.com/", said);
        Assert.Equal(cash + 1000, Player.PlayerCash);
        Assert.Equal(20, Confetti());
        said = Do("click Setting_Facebook", "click Setting_Youtube", "click Setting_Instagram", "click Setting_Twitter");
        Assert.Contains("OpenURL: https://www.youtube.com/", said);
        Assert.Contains("OpenURL: https://www.instagram.com/", said);
        Assert.Contains("OpenURL: https://twitter.com/", said);
        Assert.Equal(cash + 4000, Player.PlayerCash); // Facebook paid once
        Assert.False(Goals.RedAlarm.activeInHierarchy);

        // Rating sets FinishRate. After that, calling CheckRateUs directly must not show the rate
        // prompt, alarm 14.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details", Do("click Setting_Rate"));
        Assert.True(DataManager.Instance.FinishRate);
        MenuManager.Instance.GameOnDevelopement.CheckRateUs(); // as a released third game does
        Assert.False(Alarms[14].activeInHierarchy);
    }
}
