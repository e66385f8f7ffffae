/*
 * Drives the company side of the game through typed commands. This covers moving the player's cash
 * into the company, buying and speeding up a building level, and the per-second running costs that
 * lead to bankruptcy and a restart. FirstBuildingDone is the shared setup: it follows the tutorial
 * from the invest panel through the first building's free speed-up, then switches the tutorial
 * off. Amounts are checked with small tolerances because time passes between a command and its
 * assertion.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Investing, building and upgrading, running costs and bankruptcy, played through the Player's typed commands.
public class CompanyTests : GameTest
{
    // 4000 invested, the first building touched at step 4.1 and finished by the tutorial's free speed-up.
    void FirstBuildingDone()
    {
        FirstSteps();
        // Investing moves the tutorial to step 4.1, touching the building moves it to 4.2, and the
        // finished construction moves it to 5.1.
        Do("slide Invest_Slider 0.8", "click Player_Invest", "click Company_Close", "click Alarm15_Close");
        Assert.Equal(4.1f, Step);
        Do("click Player/Company(Clone)");
        Assert.Equal(4.2f, Step);
        // The construction panel must offer the speed-up before it can be clicked.
        Assert.Contains("Company_SpeedUp", Do("show ConstructionPanel"));
        Do("click Company_SpeedUp", "wait 2");
        Assert.Equal(5.1f, Step);
        Assert.Equal(1, Company.BuildingNumber);
        DataManager.Instance.isNew = false; // the rest of the tutorial is not played here
        TutorialManager.Instance.GuideImage_Open(); // the normal interface, as the tutorial's end shows it
    }

    [Fact]
    public void InvestingMovesTheSlidersShareOfThePlayersCashIntoTheCompany()
    {
        FirstBuildingDone();
        // The tutorial invested 4000 as 0.8 of 5000, leaving the player 1000. A quarter of that
        // moves 250 into the company and leaves 750.
        Do("click Top_Profile", "click Player_InvestOpen", "slide Invest_Slider 0.25");
        string panel = Do("show InvestPanel");
        Assert.Contains("\"Alice : 750 fab\"", panel);
        Assert.Contains("\"Alice Games : 250 fab\"", panel);
        float cash = Company.CompanyCash;
        Do("click Player_Invest");
        Assert.Equal(750f, Player.PlayerCash, 0.01f);
        Assert.Equal(cash + 250f, Company.CompanyCash, 0.1f);
        // Capital sums the investments: 4000 plus 250.
        Assert.Equal(4250f, Company.CompanyCapital, 0.01f);
        Do("click Tab_Asset");
        string page = Do("show Pages");
        Assert.Contains("Capital \"4,250\"", page);
        // The asset page uses thousands separators, and total assets add the current building's
        // price to the cash.
        Assert.Contains(string.Format("Cash \"{0:#,##0}\"", Company.CompanyCash), page);
        Assert.Contains(string.Format("TotalAsset \"{0:#,##0} fab\"", Company.CompanyCash + Company.Current_Building_Price), page);
    }

    [Fact]
    public void AnUpgradeIsBoughtCountsDownAndRaisesTheBuildingButNotWithTooLittleCash()
    {
        FirstBuildingDone();
        Do("click Top_Profile", "click Tab_Asset", "click Company_ConstructOpen");
        // The next level costs 20000, more than the company holds. Construct therefore shows alarm
        // 6, starts no construction and takes no cash.
        Assert.Contains("NextPrice \"20,000\"", Do("show UpgradePanel"));
        float cash = Company.CompanyCash;
        Do("click Company_Construct");
        Assert.Contains("Alarm6", Do("show Alarm"));
        Assert.False(Company.isOnConstruction);
        Assert.Equal(cash, Company.CompanyCash, 0.1f);

        Player.PlayerCash = 30000; // the player's savings
        Do("click Alarm6_Close", "click Top_Profile", "click Player_InvestOpen", "slide Invest_Slider 1", "click Player_Invest",
            "click Tab_Asset", "click Company_ConstructOpen", "click Company_Construct");
        Assert.True(Company.isOnConstruction);
        // 30000 goes in and 20000 comes out for the level; the 1-fab tolerance covers running
        // costs charged meanwhile.
        Assert.Equal(cash + 30000 - 20000, Company.CompanyCash, 1f);
        Assert.Equal(-23000f, Company.CompanyBuildingUpCost);
        // Thirty seconds in, 1767 to 1770 s are left. The bar's 0.98 is that remaining time over
        // the whole, about 1768 / 1800.
        Do("wait 30");
        Assert.InRange(Company.NextBuilding_ConstrucTime, 1767, 1770);
        Assert.Contains("ConstructionProgress fill=0.98", Do("show ConstructionPanel"));

        // Closed, the panel opens again on a touch of the building; a no-ads player's speed-up finishes it at once.
        Do("click Construction_Close", "click Player/Company(Clone)");
        IAPManager.Instance.isNoAdUser = true;
        Do("click Company_SpeedUp", "wait 2");
        Assert.False(Company.isOnConstruction);
        Assert.Equal(2, Company.BuildingNumber);
        // Level 2 raises upkeep to 3000 and the staff limit to 8.
        Assert.Equal(3000f, Company.Current_MaintenanceCost);
        Assert.Contains("\"Level 2\"", Do("buttons Player/Company"));
        Do("click Tab_Asset", "click Asset_Building");
        Assert.Contains("MaxStaff \"8\"", Do("show BuildingPanel"));
    }

    [Fact]
    public void RunningCostsAreChargedAndNegativeCashWarnsThenRestartsTheCompany()
    {
        FirstBuildingDone();
        Do("click Top_Profile", "click Tab_Staff");
        // The first word of the Staff_Hire button list names the first candidate's hire button.
        Do("click " + Do("buttons Staff_Hire").Split(' ')[0]);
        StaffInformation person = Company.CompanyStaff.Last();
        float cash = Company.CompanyCash, upkeep = Company.CompanyMaintenanceCost, pay = Company.CompanyStaffCost;
        Do("wait 10");
        float upkeepPaid = upkeep - Company.CompanyMaintenanceCost, payPaid = pay - Company.CompanyStaffCost;
        // Upkeep and pay are daily amounts charged each second. For example, 1000 / 86400 is about
        // 0.0116 a second, so ten seconds take about 0.116. The check accepts 9 to 11 seconds'
        // worth to allow for tick timing.
        Assert.InRange(upkeepPaid, 9 * 1000f / 86400, 11 * 1000f / 86400);
        Assert.InRange(payPaid, 9 * person.Salary / 86400, 11 * person.Salary / 86400);
        // Cash falls by exactly what the two counters lost.
        Assert.Equal(cash - upkeepPaid - payPaid, Company.CompanyCash, 0.002f);

        // Below zero the 100-second warning starts; cash above zero again clears it.
        Company.CompanyCash = 0.05f; // nearly spent
        Do("wait 6");
        Assert.True(Company.isBankrupt);
        Assert.Contains("Alarm11", Do("show Alarm"));
        // The countdown starts at 100 s, and some seconds have passed since cash went below zero.
        Assert.InRange(int.Parse(MenuManager.Instance.WarningTime.text), 90, 99);
        Do("click Alarm11_Close", "click Top_Profile", "click Player_InvestOpen", "slide Invest_Slider 0.5", "click Player_Invest", "wait 1");
        Assert.False(Company.isBankrupt);
        Assert.DoesNotContain("WarningTime", Do("show Top"));
        Assert.True(MenuManager.Instance.Warning.color == new Color32(17, 34, 45, 255));

        // At the end of the countdown the company starts again at level 0 with fresh capital, keeping its founder; the
        // one in training leaves with the others.
        Do("click Company_Close", "click Top_Profile", "click Tab_Staff", "click Staff_RecruitOpen");
        // The first recruit card's person is hired and put into developer training, so the restart
        // can be checked to clear training too.
        string hired = MenuManager.Instance.StaffRecruitViewportManager.UIObject[0].Staff.StaffName;
        Do("click " + hired + "/Staff_Hire", "click Staff_RecruitClose", "click " + hired + "/Staff_Train", "click Staff_TrainDev");
        Assert.Single(GroupManager.Instance.OnEducating);
        Company.CompanyCash = 0.05f;
        // Six seconds take the cash below zero, and then the full 100-second countdown runs out.
        Do("wait 6", "click Alarm11_Close", "wait 100");
        Assert.Empty(GroupManager.Instance.OnEducating);
        Assert.Contains("nobody in training", Do("show Staff_TrainingList"));
        Assert.False(Company.isBankrupt);
        Assert.Equal(0, Company.BuildingNumber);
        Assert.True(Company.isOnConstruction);
        Assert.Equal(5000f, Company.CompanyCapital);
        // Of the fresh 5000, 3000 is gone at once, and the company is again building its first
        // level.
        Assert.Equal(5000f - 3000f, Company.CompanyCash, 0.1f);
        Assert.Equal(new[] { "Alice" }, Company.CompanyStaff.Select(s => s.StaffName));
        Assert.Contains("\"Under construction\"", Do("buttons Player/Company"));
    }
}
