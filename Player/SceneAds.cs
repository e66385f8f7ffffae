using UnityEngine;
using UnityEngine.UI;

// Ads: the confirm buttons of the change alarms (0 to 3), the free-review and subsidy panels with their buttons,
// and the subsidy offer in the bankruptcy warning.
public static partial class GameScene
{
    static void BuildAds()
    {
        // Alarm 0: rename the player; 1: portrait; 2: rename the company; 3: logo. Each confirm watches a video first.
        var userName = BtnEvent("Alarm0_Confirm", AlarmPopup(0), "Admanager_ChangingUserName", "Watch and rename");
        userName.PlayerName = Find<InputField>("Player_NameInput"); userName.AlarmNumber = 0;
        var profile = BtnEvent("Alarm1_Confirm", AlarmPopup(1), "Admanager_ChangingUserProfile", "Watch and change");
        profile.Close = Find<ButtonEvent>("Player_Portrait1").Close; profile.AlarmNumber = 1;
        var companyName = BtnEvent("Alarm2_Confirm", AlarmPopup(2), "Admanager_ChangingCompanyName", "Watch and rename");
        companyName.PlayerName = Find<InputField>("Company_NameInput"); companyName.AlarmNumber = 2;
        var logo = BtnEvent("Alarm3_Confirm", AlarmPopup(3), "Admanager_ChangingCompanyLogo", "Watch and change");
        logo.Close = Find<ButtonEvent>("Company_Logo1").Close; logo.AlarmNumber = 3;
        // Each alarm's close (CancelAlarm) puts back the same input or hides the same picker as its confirm.
        foreach (ButtonEvent confirm in new[] { userName, profile, companyName, logo })
        {
            var close = Find<ButtonEvent>("Alarm" + confirm.AlarmNumber + "_Close");
            close.PlayerName = confirm.PlayerName; close.Close = confirm.Close;
        }
        for (int i = 1; i <= 8; i++)
        {
            var portrait = Find<ButtonEvent>("Player_Portrait" + i);
            portrait.ButtonInteracitve = profile.GetComponent<Button>();
            portrait.ButtonInteracitve2 = Find<Button>("Alarm1_Close");
            Find<ButtonEvent>("Company_Logo" + i).ButtonInteracitve = logo.GetComponent<Button>();
        }

        // A resumed game offers the free review and the subsidy after their full countdowns.
        AdManager ad = Find<AdManager>("AdManager");
        ad.FreeReviewAdTime = ad.FreeReviewAdTime_Reset; ad.SubsidyAdTime = ad.SubsidyAdTime_Reset;
        // The panels slide in from the left edge of the screen.
        Ad_RewardedTrigger panels = ad.FreeReview;
        panels.FreeRevieworiginalPos = Spot("FreeReviewOriginalPos", panels.transform, new Vector3(-12, 4, 0));
        panels.FreeReviewtargetPos = Spot("FreeReviewTargetPos", panels.transform, new Vector3(-8, 4, 0));
        panels.FreeReview.transform.position = panels.FreeRevieworiginalPos.position;
        Label("Text", panels.FreeReview.transform, "Free review: a famous streamer plays one of your games");
        panels.FreeReview_Fillbar = Add<Image>("Time", panels.FreeReview.transform);
        Btn(Obj("FreeReview_Request", panels.FreeReview.transform), panels, "Request_FreeReview", "Watch");
        // The tutorial's free review (step 9.1) shows this guide; its button moves the tutorial on (9.2 to 10.1).
        panels.Guide = Obj("FreeReviewGuide", canvas, false);
        Label("Text", panels.Guide.transform, "Viewers of the review download your game while the bar runs");
        BtnEvent("FreeReview_GuideOK", panels.Guide.transform, "Player_ProfileClose", "OK").Close = panels.Guide;

        Ad_RewardedTrigger on = panels.FreeReview_On_GameObject;
        Label("Text", on.transform, "Viewers turning into downloads");
        on.FreeReview_On_Fillbar = Add<Image>("Time", on.transform);
        on.Active = Obj("Active", on.transform);

        panels.SubsidyoriginalPos = Spot("SubsidyOriginalPos", panels.transform, new Vector3(-12, 2, 0));
        panels.SubsidytargetPos = Spot("SubsidyTargetPos", panels.transform, new Vector3(-8, 2, 0));
        panels.Subsidy.transform.position = panels.SubsidyoriginalPos.position;
        Label("Text", panels.Subsidy.transform, "Government subsidy: 2,000 fab for your company");
        panels.Subsidy_Fillbar = Add<Image>("Time", panels.Subsidy.transform);
        Btn(Obj("Subsidy_Request", panels.Subsidy.transform), panels, "Request_Subsidy", "Watch");
        panels.GetSubsidy = Obj("GetSubsidy", canvas, false);
        Label("Text", panels.GetSubsidy.transform, "You received a subsidy of 2,000 fab");
        var claim = BtnEvent("Subsidy_Claim", panels.GetSubsidy.transform, "Company_Subsidy_Reward", "Take");
        claim.OpenUI = claim.Close = panels.GetSubsidy;

        // The bankruptcy warning offers the subsidy at once.
        BtnEvent("Alarm11_Subsidy", AlarmPopup(11), "Company_NeedSubsidy", "Get a subsidy").AlarmNumber = 11;
    }

    static Transform AlarmPopup(int number) { return Find<ButtonEvent>("Alarm" + number + "_Close").transform.parent; }

    static RectTransform Spot(string name, Transform parent, Vector3 position)
    {
        var spot = Add<RectTransform>(name, parent);
        spot.position = position;
        return spot;
    }
}
