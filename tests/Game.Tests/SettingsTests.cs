/*
 * Language, music, leaderboards, sharing and background notifications are tested by mixing typed
 * commands with direct reads of TranslateManager, SoundManager, the Play Games score table and
 * NotificationManager. Tests that change process-wide values, such as Application.systemLanguage
 * or a track's length, either restore them in a finally block or rely on later runs reloading.
 * Restart is used to prove a choice was saved, with the managers re-read afterwards through their
 * instances.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Language, music, leaderboards, sharing and notifications, played through the Player's typed commands.
public class SettingsTests : GameTest
{
    /// <summary>
    /// The text of every translated label, in TranslateManager's order, ready to compare with a
    /// language row.
    /// </summary>
    static string[] Labels { get { return TranslateManager.Instance.Translation.Select(t => t.text).ToArray(); } }
    /// <summary>
    /// A language's row of words without its first entry, with trailing carriage returns trimmed so
    /// rows from CRLF lines compare equal to the labels. Row 1 is Korean and row 3 German in these
    /// tests.
    /// </summary>
    static string[] Row(int language) { return TranslateManager.Instance.Words[language].Skip(1).Select(w => w.TrimEnd('\r')).ToArray(); }

    [Fact]
    public void TheDeviceLanguageTranslatesTheLabelsUntilOneIsChosenAndTheChoiceIsSaved()
    {
        // Set before NewRun, so a fresh run with no saved choice picks row 3 from the device.
        Application.systemLanguage = SystemLanguage.German;
        try
        {
            NewRun();
            Do("wait 3");
            Assert.Equal(Row(3), Labels); // no choice saved: the device's language
            LoadedCompany(false);
            // Choosing a language translates at once and closes the list.
            Do("click Menu_Setting", "click Menu_Settings", "click Setting_Language", "click Language_Korean");
            Assert.Equal(Row(1), Labels);
            Assert.False(Find("LanguageList").activeSelf);
            Do("click Setting_Close", "click Top_Profile");
            Assert.Equal("프로필", TranslateManager.Instance.CompanyTab_Text.text);
            Assert.Contains("Tab_Staff  \"직원\"", Do("buttons Tab_Staff"));

            // After Restart, MyLanguage is the saved choice, which wins over the German device.
            Restart();
            Assert.Equal("Korean", TranslateManager.Instance.MyLanguage);
            Assert.Equal(Row(1), Labels);
        }
        finally { Application.systemLanguage = SystemLanguage.English; }
    }

    [Fact]
    public void TracksPlayOneAfterAnotherInRandomOrderAndMuteIsSaved()
    {
        SoundManager sound = SoundManager.instance;
        // Three-second clips make many tracks end within the sampled minute.
        foreach (AudioClip clip in sound.BGMList) clip.length = 3f; // short tracks, so many play in a minute
        var played = new System.Collections.Generic.List<int>();
        int silent = 0;
        // 120 samples half a second apart cover one minute, and a track number is recorded every
        // fourth second.
        for (int i = 0; i < 120; i++)
        {
            Do("wait 0.5");
            if (!sound.BGmusicAudio.isPlaying) silent++;
            if (played.Count == 0 || i % 8 == 0) played.Add(sound.BGMNumber);
        }
        Assert.True(silent <= 30, silent + " silent samples"); // a new track starts within a second of the last one's end
        Assert.True(played.Distinct().Count() > 1);

        LoadedCompany(false);
        Do("click Menu_Setting", "click Menu_Settings", "click Setting_Mute");
        Assert.True(SoundManager.instance.isBGMMute);
        Assert.True(SoundManager.instance.BGmusicAudio.mute);
        sound = SoundManager.instance; // the loaded run's
        Assert.Contains("BGM plays " + sound.BGMList[sound.BGMNumber].name + ", muted", Do("show SoundManager"));
        Restart();
        Assert.True(SoundManager.instance.BGmusicAudio.mute);
        Do("click Menu_Setting", "click Menu_Settings", "click Setting_Mute"); // unmuted, and saved too
        Restart();
        Assert.False(SoundManager.instance.BGmusicAudio.mute);
    }

    [Fact]
    public void CashAndAssetAreReportedToTheLeaderboardsAndSettingRankShowsThem()
    {
        // The wait comes before the sign-in check and the first report.
        Do("wait 3");
        Assert.True(Social.localUser.authenticated);
        FirstSteps(); // the 5000 reward
        Do("slide Invest_Slider 0.8", "click Player_Invest");
        var scores = PlayGamesPlatform.Instance.Scores;
        // Billionaires is compared with the 5000 reward, and BestGameCompany with the company's
        // asset cast to long.
        Assert.Equal(5000, scores[SocialRankManager.Billionaires]); // the best cash so far
        Assert.Equal((long)Player.MyCompany.CompanyAsset, scores[SocialRankManager.BestGameCompany]);
        Assert.True(scores[SocialRankManager.BestGameCompany] > 0);

        // The building finishes; a new run signs in again and the running company's asset is rescored once a minute.
        Do("click Company_Close", "click Alarm15_Close");
        DataManager.Instance.isNew = false;
        FinishBuilding();
        Restart();
        Do("wait 60");
        scores = PlayGamesPlatform.Instance.Scores;
        Assert.True(scores[SocialRankManager.BestGameCompany] > 0);
        string shown = Do("click Menu_Setting", "click Menu_Settings", "click Setting_Rank");
        // Setting_Rank prints each leaderboard as its id, a colon and the reported score.
        Assert.Contains("Leaderboards:\n  " + SocialRankManager.BestGameCompany + ": " + scores[SocialRankManager.BestGameCompany], shown);

        // Billions are scored whole, past the range of an int.
        Player.PlayerCash = 3000000000f;
        Company.CompanyCash = 3000000000f;
        Do("click Setting_Close", "click Top_Profile", "click Player_InvestOpen", "slide Invest_Slider 0.001", "click Player_Invest");
        // Investing 0.001 of three billion moves about three million into the company, leaving
        // about 2,997,000,000. Scores are longs, so this holds past int's 2,147,483,647, and the
        // range allows for float rounding.
        Assert.InRange(scores[SocialRankManager.Billionaires], 2996000000L, 2997000000L);
        Assert.Equal((long)Company.CompanyAsset, scores[SocialRankManager.BestGameCompany]);
        Assert.True(scores[SocialRankManager.BestGameCompany] > 3000000000L);
    }

    [Fact]
    public void SharingPaysWhileSharesRemainSharesThePictureAndLeavesCameraMode()
    {
        LoadedCompany(false);
        // ShareSheet.Shared keeps every share made so far, so counts are compared with the number
        // before the test.
        int before = ShareSheet.Shared.Count;
        Do("click Menu_Camera");
        Assert.True(MenuManager.Instance.Camera.activeInHierarchy);
        float cash = Player.PlayerCash;
        Do("click Camera_Share");
        // The first share pays 1000 and leaves TheNumberOfShare at 2.
        Assert.Equal(cash + 1000f, Player.PlayerCash);
        Assert.Equal(2, AdManager.Instance.TheNumberOfShare);
        Assert.Equal(before + 1, ShareSheet.Shared.Count);
        Assert.Equal("Portrait2 | Alice | Alice Games | #GameStudio", ShareSheet.Shared.Last()); // loaded after a restart
        Assert.False(MenuManager.Instance.Camera.activeSelf);

        // With the count at zero, another share still posts the picture but pays nothing.
        AdManager.Instance.TheNumberOfShare = 0;
        Do("click Menu_Camera", "click Camera_Share");
        Assert.Equal(cash + 1000f, Player.PlayerCash);
        Assert.Equal(before + 2, ShareSheet.Shared.Count);
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesRemindersAndComingBackCancelsThem()
    {
        LoadedCompany(false);
        Assert.True(Player.MyCompany.isOnConstruction);
        Do("pause");
        var pending = NotificationManager.Pending;
        // The first reminder fires when construction finishes; its delay is the remaining build
        // time in whole seconds.
        Assert.Equal((long)Player.MyCompany.NextBuilding_ConstrucTime, pending[0].DelaySeconds);
        Assert.StartsWith("Completed construction", pending[0].Notification.Text);
        // Then the day's reminders, one or three more by the hour of the day, each some whole hours away.
        Assert.Contains(pending.Count, new[] { 2, 5 });
        // Every later reminder falls a whole number of hours away.
        Assert.All(pending.Skip(1), p => Assert.Equal(0, p.DelaySeconds % 3600));
        Do("resume");
        Assert.Empty(NotificationManager.Pending);
    }

    static GameObject Find(string name) { return EngineHost.AllObjects.First(g => g.name == name); }
}
