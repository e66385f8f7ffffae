/*
 * The shop's tabs and rotating greetings are tested, along with purchases the store refuses and
 * purchases granted while AppStore.PaysInTests is set. The paid test turns that flag off in a
 * finally block, so the other tests keep seeing refusals. Owned one-time items are checked through
 * their buttons' interactable flags and, after a restart, through their absence from the buttons
 * listing. Fab packs stay buyable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The shop's tabs and greetings, purchases refused by the store, and (in a test only) paid purchases.
public class ShopTests : GameTest
{
    static IAPManager Shop { get { return IAPManager.Instance; } }

    /// <summary>
    /// Asserts that exactly one greeting is active and returns its index; two active greetings fail
    /// the test.
    /// </summary>
    static int ShownGreeting()
    {
        List<GameObject> greetings = MenuManager.Instance.Greeting;
        Assert.Single(greetings, g => g.activeInHierarchy);
        return greetings.FindIndex(g => g.activeInHierarchy);
    }

    [Fact]
    public void TabsSwitchPagesAndTheGreetingsChangeWhileTheShopIsOpen()
    {
        LoadedCompany();
        Do("click Menu_Setting", "click Menu_Shop");
        // The fab page, ShopScroll[0], shows when the shop opens, and each tab shows only its own
        // page of the three.
        Assert.True(MenuManager.Instance.ShopScroll[0].activeInHierarchy);
        Do("click Shop_TabSpecialist");
        Assert.Equal(new[] { false, false, true }, MenuManager.Instance.ShopScroll.Select(p => p.activeSelf));
        Assert.Contains("Shop_BuySpecialistDev", Do("buttons Shop_Buy"));
        Assert.DoesNotContain("Shop_BuyFab3", Do("buttons Shop_Buy"));
        Do("click Shop_TabFab");
        Assert.Equal(new[] { true, false, false }, MenuManager.Instance.ShopScroll.Select(p => p.activeSelf));

        var seen = new HashSet<int>();
        // Ten samples four seconds apart must see at least two different greetings.
        for (int i = 0; i < 10; i++)
        {
            Do("wait 4");
            seen.Add(ShownGreeting());
        }
        Assert.True(seen.Count > 1);

        Do("click Setting_Close", "wait 2");
        Assert.False(MenuManager.Instance.isGreeting); // the greetings stop with the shop
    }

    [Fact]
    public void APurchaseIsRefusedByTheStoreAndNothingIsGranted()
    {
        LoadedCompany();
        float cash = Player.PlayerCash;
        int staff = Player.MyCompany.CompanyStaff.Count;
        // Each item is tried from its own tab, and the wait gives the store time to answer in the
        // returned text.
        string said = Do("click Menu_Setting", "click Menu_Shop", "click Shop_BuyNoAds", "click Shop_BuyFab30",
            "click Shop_TabSkill", "click Shop_BuySkillDev", "click Shop_TabSpecialist", "click Shop_BuySpecialistAll", "wait 2");
        Assert.Contains("[Store] purchase of noads failed: not paid", said);
        Assert.Contains("[Store] purchase of specialist_all failed: not paid", said);
        // No flag is set, and no cash, staff or success panel is granted. The specialist button
        // stays listed for another try.
        Assert.False(Shop.isNoAdUser || Shop.Fab30 || Shop.Skilldev || Shop.Specialistall);
        Assert.Equal(cash, Player.PlayerCash);
        Assert.Equal(staff, Player.MyCompany.CompanyStaff.Count);
        Assert.False(UIAnimationManager.Instance.IAPSuccess.activeSelf);
        Assert.Contains("Shop_BuySpecialistAll", Do("buttons Shop_Buy"));
    }

    [Fact]
    public void PaidItemsAreGrantedSavedLoadedAgainAndTheOwnedOnesAreOff()
    {
        AppStore.PaysInTests = true;
        try
        {
            LoadedCompany();
            // The banner shows before buying no ads and is off after the restart.
            Assert.True(AdNetwork.BannerShowing);
            float cash = Player.PlayerCash;
            int staff = Player.MyCompany.CompanyStaff.Count;
            Do("click Menu_Setting", "click Menu_Shop", "click Shop_BuyNoAds", "click Shop_BuyFab3", "click Shop_TabSkill",
                "click Shop_BuySkillDev", "click Shop_TabSpecialist", "click Shop_BuySpecialistDev", "wait 1");
            // The fab pack adds 30,000 to the player's cash.
            Assert.Equal(cash + 30000f, Player.PlayerCash);
            StaffInformation specialist = Player.MyCompany.CompanyStaff.Last();
            Assert.Equal(staff + 1, Player.MyCompany.CompanyStaff.Count);
            // The specialist package hires one specialist whose dev skill is at least 80, named on
            // the success panel.
            Assert.True(specialist.isSpecialist && specialist.Skill_Dev >= 80);
            Assert.Contains(specialist.StaffName, Do("show IAPSuccess"));
            Assert.False(Shop.NoAdsButton.interactable || Shop.SkilldevButton.interactable || Shop.SpecialistdevButton.interactable);
            Do("click IAPSuccess_Close", "click Setting_Close");

            Restart();
            // After Restart every grant is present again, which shows each was saved.
            Assert.True(Shop.isNoAdUser && Shop.Fab3 && Shop.Skilldev && Shop.Specialistdev);
            Assert.False(AdNetwork.BannerShowing);
            Assert.Equal(cash + 30000f, Player.PlayerCash);
            Assert.Contains(Player.MyCompany.CompanyStaff, s => s.isSpecialist && s.StaffName == specialist.StaffName && s.Skill_Dev == specialist.Skill_Dev);
            Do("click Menu_Setting", "click Menu_Shop");
            Assert.DoesNotContain("Shop_BuyNoAds", Do("buttons Shop_Buy"));
            Assert.Contains("Shop_BuyFab3", Do("buttons Shop_Buy")); // fab packs can be bought again
            Do("click Shop_TabSkill");
            Assert.DoesNotContain("Shop_BuySkillDev", Do("buttons Shop_Buy"));
            Do("click Shop_TabSpecialist");
            Assert.DoesNotContain("Shop_BuySpecialistDev", Do("buttons Shop_Buy"));
            Do("click Setting_Close");

            // No ads: a rename applies without a video (none has loaded yet).
            Do("click Top_Profile", "type Player_NameInput Bob", "click Player_ChangeName", "click Alarm0_Confirm");
            Assert.Equal("Bob", Player.PlayerName);

            // The dev package: a hired person's dev skill is 5 more than drawn.
            Do("click Tab_Staff", "click Staff_RecruitOpen");
            // Only a row with a unique name is picked, so the Row/Staff_Hire path clicks exactly
            // that person.
            UIObjectBar row = MenuManager.Instance.StaffRecruitViewportManager.UIObject.First(r =>
                MenuManager.Instance.StaffRecruitViewportManager.UIObject.Count(o => o.name == r.name) == 1);
            StaffInformation hire = row.Staff;
            float drawn = hire.Skill_Dev, design = hire.Skill_Design;
            Do("click " + row.name + "/Staff_Hire");
            Assert.Contains(hire, Player.MyCompany.CompanyStaff);
            Assert.Equal(drawn + 5, hire.Skill_Dev);
            // Only the dev skill gets the bonus; the design skill stays as drawn.
            Assert.Equal(design, hire.Skill_Design);
        }
        finally
        {
            AppStore.PaysInTests = false;
        }
    }
}
