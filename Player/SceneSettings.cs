using UnityEngine;
using UnityEngine.UI;

// The rest of the settings page (language, music, leaderboards, bug report, survey, the
// other game's link) and the camera screen, a popup opened from the bottom panel, whose photo can be shared.
public static partial class GameScene
{
    static void BuildSettings()
    {
        var mm = Find<MenuManager>("MenuManager");
        var tm = Find<TranslateManager>("TranslateManager");
        var alarms = Find<AlarmManager>("AlarmManager");
        Transform page = mm.Resolution_Current.Setting.transform;

        // Language: one button a row of the interface table (its first cell names the language); choosing closes the list.
        GameObject languages = Obj("LanguageList", canvas, false);
        BtnEvent("Setting_Language", page, "ButtonEvent_Open", "Language").OpenUI = languages;
        foreach (string[] row in Rows(tm.Language.text))
        {
            if (row[0].Trim() == "") continue;
            var choice = BtnEvent("Language_" + row[0], languages.transform, "ButtonEvent_MyLanguage", row[0]);
            choice.WhichTeam = row[0]; choice.Close = languages;
        }
        BtnEvent("Language_Close", languages.transform, "ButtonEvent_Close", "Close").OpenUI = languages;

        BtnEvent("Setting_Mute", page, "Setting_Mute", "Music on/off");
        BtnEvent("Setting_Rank", page, "Setting_Rank", "Leaderboards");
        BtnEvent("Setting_BugReport", page, "Setting_BugReport", "Report a bug");
        BtnEvent("Setting_Survey", page, "Setting_OpenSurvey", "Survey");
        BtnEvent("Setting_LostInSpace", page, "Setting_OpenLostInSpace", "Our other game");

        // The camera screen: the photo (portrait, player and company names) and the hashtag. It is the next alarm
        // popup; sharing and closing end it.
        int number = alarms.Alarms.Count;
        mm.Camera = Obj("CameraScreen", canvas, false);
        alarms.Alarms.Add(mm.Camera);
        mm.Photo = Obj("Photo", mm.Camera.transform);
        Find<PlayerInformation>("Player").CameraProfile = Add<Image>("CameraProfile", mm.Photo.transform);
        tm.Camera_PlayName = Label("PlayerName", mm.Photo.transform, "");
        tm.Camera_CompanyName = Label("CompanyName", mm.Photo.transform, "");
        mm.Hashtag = Label("Hashtag", mm.Camera.transform, "#GameStudio").gameObject;
        // The picture is taken first, while the screen still shows; then ButtonEvent_Share pays and ends camera mode.
        var share = AddEvent(Obj("Camera_Share", mm.Camera.transform));
        share.AlarmNumber = number;
        share.Camera = Add<NatShareSharingButton>(share.gameObject);
        Btn(share.gameObject, share.Camera, "Share", "Share (1,000 fab)").onClick.AddPersistentListener(share, "ButtonEvent_Share");
        BtnEvent("Camera_Close", mm.Camera.transform, "CancelAlarm", "Close").AlarmNumber = number;
        BtnEvent("Menu_Camera", mm.BottomPanel.transform, "CheckAlarm", "Camera").AlarmNumber = number;
    }
}
