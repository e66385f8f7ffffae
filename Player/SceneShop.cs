/*
 * Builds the shop page under the current resolution's Shop object, and the purchase-success panel
 * on the canvas. Three tab buttons call ShopCheck with AlarmNumber set to their index. Their
 * scroll objects are added to mm.ShopScroll in the same order, so entry i of that list is tab i's
 * content. Purchase buttons are then placed into those scrolls and wired to IAPManager methods by
 * name. The success panel gets one hidden Animation_Number item per product, plus four specialist
 * cards, each paired with a start point and a slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The shop page (settings tab page 11) with its three tabs, the shopkeeper's greetings,
// one purchase button per item, and the purchase-success panel whose items fly in and grant what was bought.
public static partial class GameScene
{
    /// <summary>
    /// Its length sets how many greeting objects are built, named ShopGreeting1 upward; only the
    /// first is built with the flag set true.
    /// </summary>
    static readonly string[] ShopGreetings = { "Welcome! Take a look around.", "No ads, more fab, better people: all here.",
        "Specialists are the best in their field. Just saying." };

    static void BuildShop()
    {
        var mm = Find<MenuManager>("MenuManager");
        var ui = Find<UIAnimationManager>("UIAnimationManager");
        var iap = Find<IAPManager>("IAPManager");
        Transform page = mm.Resolution_Current.Shop.transform;

        // Tabs: ShopCheck shows ShopScroll[AlarmNumber]; the page opens on tab 0.
        string[] tabs = { "Fab", "Skill", "Specialist" };
        // Adding in tab order is what lets AlarmNumber i and mm.ShopScroll[i] refer to the same
        // tab.
        for (int i = 0; i < tabs.Length; i++)
        {
            BtnEvent("Shop_Tab" + tabs[i], page, "ShopCheck", tabs[i]).AlarmNumber = i;
            mm.ShopScroll.Add(Obj("Shop" + tabs[i], page, i == 0));
        }
        for (int i = 0; i < ShopGreetings.Length; i++)
        {
            GameObject greeting = Obj("ShopGreeting" + (i + 1), page, i == 0);
            Label("Text", greeting.transform, ShopGreetings[i]);
            mm.Greeting.Add(greeting);
        }

        // Indices 0 to 2 are the three new scrolls only if mm.ShopScroll was empty before the tab
        // loop; earlier entries would shift every tab's content.
        Transform fab = mm.ShopScroll[0].transform, skill = mm.ShopScroll[1].transform, specialist = mm.ShopScroll[2].transform;
        // Only the no-ads, skill and specialist buttons are kept on IAPManager fields; the four
        // fab-pack buttons are wired by method name and not stored.
        iap.NoAdsButton = Btn(Obj("Shop_BuyNoAds", fab), iap, "BuyNoAds", "No ads");
        Btn(Obj("Shop_BuyFab3", fab), iap, "BuyFab3", "30,000 fab");
        Btn(Obj("Shop_BuyFab5", fab), iap, "BuyFab5", "50,000 fab");
        Btn(Obj("Shop_BuyFab10", fab), iap, "BuyFab10", "100,000 fab");
        Btn(Obj("Shop_BuyFab30", fab), iap, "BuyFab30", "300,000 fab");
        iap.SkilldevButton = Btn(Obj("Shop_BuySkillDev", skill), iap, "BuySkillDev", "Dev +5 for every hire");
        iap.SkilldesButton = Btn(Obj("Shop_BuySkillDes", skill), iap, "BuySkillDes", "Design +5 for every hire");
        iap.SkillpmButton = Btn(Obj("Shop_BuySkillPm", skill), iap, "BuySkillPm", "PM +5 for every hire");
        iap.SkillmarketButton = Btn(Obj("Shop_BuySkillMarketer", skill), iap, "BuySkillMarketer", "Marketing +5 for every hire");
        iap.SpecialistallButton = Btn(Obj("Shop_BuySpecialistAll", specialist), iap, "BuySpecialistAll", "All four specialists");
        iap.SpecialistdevButton = Btn(Obj("Shop_BuySpecialistDev", specialist), iap, "BuySpecialistDev", "Dev specialist");
        iap.SpecialistdesButton = Btn(Obj("Shop_BuySpecialistDes", specialist), iap, "BuySpecialistDes", "Design specialist");
        iap.SpecialistpmButton = Btn(Obj("Shop_BuySpecialistPm", specialist), iap, "BuySpecialistPm", "PM specialist");
        iap.SpecialistmarketButton = Btn(Obj("Shop_BuySpecialistMarketer", specialist), iap, "BuySpecialistMarketer", "Marketing specialist");

        // The success panel: one flying item per purchase, its figure in Number; the specialists' cards fly in a row.
        ui.IAPSuccess = Obj("IAPSuccess", canvas, false);
        Transform panel = ui.IAPSuccess.transform;
        // The close button gets the panel itself as OpenUI, the same pairing the other
        // ButtonEvent_Close buttons use.
        BtnEvent("IAPSuccess_Close", panel, "ButtonEvent_Close", "OK").OpenUI = ui.IAPSuccess;
        ui.NoAds = ShopItem("IAP_NoAds", panel, "No ads: rewards come without videos");
        ui.Fab3 = ShopItem("IAP_Fab3", panel, "Fab pack");
        ui.Fab5 = ShopItem("IAP_Fab5", panel, "Fab pack");
        ui.Fab10 = ShopItem("IAP_Fab10", panel, "Fab pack");
        ui.Fab30 = ShopItem("IAP_Fab30", panel, "Fab pack");
        ui.Skill_Dev = ShopItem("IAP_SkillDev", panel, "Dev +5 for everyone you hire");
        ui.Skill_Des = ShopItem("IAP_SkillDes", panel, "Design +5 for everyone you hire");
        ui.Skill_Pm = ShopItem("IAP_SkillPm", panel, "PM +5 for everyone you hire");
        ui.Skill_Marketer = ShopItem("IAP_SkillMarketer", panel, "Marketing +5 for everyone you hire");
        ui.Specialist_All = ShopItem("IAP_SpecialistAll", panel, "Your specialists have joined");
        ui.Specialist_Dev = ShopItem("IAP_SpecialistDev", panel, "Your dev specialist has joined");
        ui.Specialist_Des = ShopItem("IAP_SpecialistDes", panel, "Your design specialist has joined");
        ui.Specialist_Pm = ShopItem("IAP_SpecialistPm", panel, "Your PM specialist has joined");
        ui.Specialist_Marketer = ShopItem("IAP_SpecialistMarketer", panel, "Your marketing specialist has joined");
        // SpecialStaff is replaced by a new list, but Special_StartPos and Special_TargetPos are
        // appended to, so index i matches their entries only if both start empty.
        ui.SpecialStaff = new List<StaffInformation>();
        for (int i = 0; i < 4; i++)
        {
            ui.SpecialStaff.Add(Add<StaffInformation>("SpecialistCard" + (i + 1), panel, false));
            ui.Special_StartPos.Add(Add<RectTransform>("SpecialistStart" + (i + 1), panel));
            // Each start point sits one unit below its slot in the same column: card 3 (i = 2)
            // starts at (2, -1) and its slot is at (2, 0).
            ui.Special_StartPos[i].position = new Vector3(i, -1, 0);
            ui.Special_TargetPos.Add(Add<RectTransform>("SpecialistSlot" + (i + 1), panel));
            ui.Special_TargetPos[i].position = new Vector3(i, 0, 0);
        }
    }

    /// <summary>
    /// Makes one hidden success item with a fixed title and an empty Number label, kept on
    /// item.Number so the figure can be written into it later.
    /// </summary>
    static Animation_Number ShopItem(string name, Transform panel, string title)
    {
        var item = Add<Animation_Number>(name, panel, false);
        Label("Title", item.transform, title);
        item.Number = Label("Number", item.transform, "");
        return item;
    }
}
