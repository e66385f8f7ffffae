using UnityEngine;
using UnityEngine.UI;

// The settings tab (shop, goal and settings pages) opened from the Setting button with
// its red badge, the social-link and rate buttons, the rate prompt's buttons, and the help pages with their buttons.
public static partial class GameScene
{
    static readonly string[] HelpTexts = { "Profile: your name, portrait, company and investing.", "Value: what your company is worth.",
        "Asset: your company's cash, revenue and costs.", "Market share: your part of the players' market.",
        "M&A: buy companies, list yours and sell it.", "New project: name a game, choose a genre and a team.",
        "Staff: hire, fire and train your people.", "Game: your games and their numbers.", "Rank: the best games by downloads and revenue.",
        "User: your users and fans." };

    static void BuildGoalsArea()
    {
        var mm = Find<MenuManager>("MenuManager");
        var goals = Find<AcheivementManager>("AcheivementManager");
        var alarms = Find<AlarmManager>("AlarmManager");

        // The settings tab holds the shop (11), goal (12) and settings (14) pages.
        GameObject tab = Obj("InformationTab_Setting", canvas, false);
        mm.InformationTab_Setting = tab;
        ScreenSize pages = mm.Resolution_Current;
        pages.Shop.transform.SetParent(tab.transform, false);
        pages.Goal.transform.SetParent(tab.transform, false);
        pages.Setting.transform.SetParent(tab.transform, false);
        BtnEvent("Setting_Close", tab.transform, "ButtonEvent_CloseUI", "Close").Close = tab;

        // The Setting button opens the menu of the tab's pages; the badge on it shows while a reward waits.
        GameObject menu = Obj("SettingMenu", canvas, false);
        var setting = BtnEvent("Menu_Setting", mm.BottomPanel.transform, "ButtonEvent_Open", "Setting");
        setting.OpenUI = menu;
        mm.Setting = setting.gameObject;
        goals.RedAlarm = Label("RedAlarm", setting.transform, "!").gameObject;
        goals.RedAlarm.SetActive(false);
        string[] entries = { "Shop", "Goal", "", "Settings" };
        for (int i = 0; i < entries.Length; i++)
        {
            if (entries[i] == "") continue;
            var entry = BtnEvent("Menu_" + entries[i], menu.transform, "ButtonEvent_SettingInformationUI", entries[i]);
            entry.CompanyInformation_Number = 11 + i;
            // The menu closes as its page opens.
            entry.GetComponent<Button>().onClick.AddPersistentListener(setting, "ButtonEvent_Close");
        }

        // The confetti leaves from the lower corners; the star flies from the middle towards the Setting button.
        goals.CelebrationLeft.position = new Vector3(-2f, -3f, 0f);
        goals.CelebrationRight.position = new Vector3(2f, -3f, 0f);
        setting.transform.position = new Vector3(0.5f, -0.6f, 0f);
        Add<SpriteRenderer>(pool.Pools.Find(p => p.ItemName == "Star").Prefab);

        // Settings page: social links paying 1000 the first time, and the store's rating page.
        Transform page = pages.Setting.transform;
        BtnEvent("Setting_Facebook", page, "Setting_OpenFacebook", "Facebook");
        BtnEvent("Setting_Youtube", page, "Setting_OpenYoutube", "Youtube");
        BtnEvent("Setting_Instagram", page, "Setting_OpenInstagram", "Instagram");
        BtnEvent("Setting_Twitter", page, "Setting_OpenTwitter", "Twitter");
        BtnEvent("Setting_Rate", page, "Setting_OpenRate", "Rate us");

        // The rate prompt (alarm 14) rates at once or later.
        var rate = BtnEvent("Alarm14_Rate", alarms.Alarms[14].transform, "Setting_SuddenOpenRate", "Rate now");
        rate.AlarmNumber = 14;

        // One help page per company tab (help number = tab - 1), opened by the tab's help button.
        alarms.Help = Obj("Help", canvas);
        Popups(alarms.Help, HelpTexts, "CancelHelp", alarms.Helps);
        mm.Help = BtnEvent("Company_Help", mm.InformationTab_Company.transform, "CheckHelp", "?");
    }
}
