/*
 * Each test starts from a fresh game built by GameTest, grows it with helpers such as Founded and
 * FinishBuilding, then clicks buttons by name or by row path through the shell. It checks the
 * outcome both in the game state (company staff, costs, skills, the training list) and in the text
 * that "show" and "buttons" commands print. The recruit and staff lists are read live from the
 * menu's viewport managers, so every access sees the rows as they stand after the last command.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// Candidates, hiring, firing and training, played through the Player's typed commands.
public class StaffTests : GameTest
{
    static List<UIObjectBar> Candidates { get { return MenuManager.Instance.StaffRecruitViewportManager.UIObject; } }
    static List<UIObjectBar> StaffRows { get { return MenuManager.Instance.StaffViewportManager.UIObject; } }

    // A founded company whose first building is done, past the tutorial, with the staff tab and its candidates open.
    void RunningCompany()
    {
        Founded();
        FinishBuilding();
        Do("click Top_Profile", "click Tab_Staff", "click Staff_RecruitOpen");
        // After FinishBuilding the company is at building level 1, the level the four-person limit
        // below is checked against.
        Assert.Equal(1, Company.BuildingNumber);
    }

    // Clicks a row's button as the Player lists it: by its own name if no other row shows one, else under the row's
    // name, the person's (a row whose name is not shared).
    StaffInformation ClickRow(List<UIObjectBar> rows, string button)
    {
        // The first row whose name no other row shares, so a path built from it points at exactly
        // one row; First throws if every name is shared.
        UIObjectBar row = rows.First(r => rows.Count(o => o.name == r.name) == 1);
        string path = row.name + "/" + button;
        // "buttons" prints the matching button paths. If this row's path is among them the click
        // uses it, otherwise the bare button name is clicked.
        Do("click " + (Do("buttons " + button).Contains(path) ? path : button));
        return row.Staff;
    }

    [Fact]
    public void CandidatesAreHiredUpToFourABuildingLevelAndPaidEverySecond()
    {
        RunningCompany();
        Assert.Equal(4, Candidates.Count);
        Assert.Contains(Candidates[0].Staff.StaffName, Do("show RecruitList"));
        // Names and salaries together detect a redraw even when the number of candidates stays the
        // same.
        string drawn = string.Join(",", Candidates.Select(c => c.name + c.Staff.Salary));
        Do("wait 30", "click Staff_Retry", "wait 0.1"); // a video is loaded after 30 s
        Assert.Equal(4, Candidates.Count);
        Assert.NotEqual(drawn, string.Join(",", Candidates.Select(c => c.name + c.Staff.Salary)));
        Do("wait 30", "click Staff_Headhunter", "wait 0.1"); // better candidates, once
        Assert.All(Candidates, c => Assert.InRange(c.Staff.Skill_Marketing, 40, 69));
        Assert.False(AdManager.Instance.HeadHunterReady);

        var hired = new List<StaffInformation>();
        // With the founder, three hires bring the company to four people, the limit at building
        // level 1, so the fourth hire below is refused.
        for (int i = 0; i < 3; i++) hired.Add(ClickRow(Candidates, "Staff_Hire"));
        Assert.Equal(hired, Company.CompanyStaff.Skip(1));
        Assert.Single(Candidates);
        Assert.Contains("4 / 4", Do("show StaffNumber"));
        ClickRow(Candidates, "Staff_Hire");
        Assert.Equal(4, Company.CompanyStaff.Count);
        Assert.Contains("No room for more staff", Do("show Alarm"));

        float cost = Company.CompanyStaffCost;
        Do("wait 10");
        // Salary / 86400 is the per-second rate, so ten seconds should cost about ten times that;
        // the 9 to 11 range allows a second either way for where the wait falls.
        Assert.InRange(cost - Company.CompanyStaffCost, hired.Sum(s => s.Salary) / 86400 * 9, hired.Sum(s => s.Salary) / 86400 * 11);
    }

    [Fact]
    public void AFiredPersonLeavesAndCostsNothingMore()
    {
        RunningCompany();
        StaffInformation person = ClickRow(Candidates, "Staff_Hire");
        Assert.DoesNotContain("Alice/Staff_Fire", Do("buttons Fire")); // the founder stays
        // Skip(1) leaves out the founder's row, which comes first in the staff list.
        ClickRow(StaffRows.Skip(1).ToList(), "Staff_Fire");
        Do("click Staff_FireConfirm");
        Assert.Single(Company.CompanyStaff);
        Assert.DoesNotContain(person.StaffName, Do("show StaffList"));
        float cost = Company.CompanyStaffCost;
        Do("wait 5");
        Assert.Equal(cost, Company.CompanyStaffCost);
    }

    [Fact]
    public void TrainingRunsByTierShowsInTheListAndRaisesSkillAndSalary()
    {
        RunningCompany();
        StaffInformation person = ClickRow(Candidates, "Staff_Hire");
        // Design at 100 makes the design course refuse with an alarm and start no training.
        person.Skill_Design = 100;
        ClickRow(StaffRows.Skip(1).ToList(), "Staff_Train");
        Do("click Staff_TrainDesign");
        Assert.Contains("already at 100", Do("show Alarm"));
        Assert.Empty(GroupManager.Instance.OnEducating);

        float dev = person.Skill_Dev, salary = person.Salary;
        Do("click Alarm12_Close", "click Staff_TrainDev");
        Assert.Equal(person, GroupManager.Instance.OnEducating.Single());
        Assert.Equal(900, person.EducationTime_Setting); // design 100: tier 3
        Assert.Contains("training running", Do("show Staff_TrainingList"));
        Do("click Staff_TrainingList", "click Tab_Staff", "click Staff_TrainingList"); // a menu click closes the list
        Assert.Single(MenuManager.Instance.OnEducatingManager.MyStaff);
        // 900 s minus the few seconds already passed shows as 14:5x, so only that prefix is
        // matched.
        Assert.Contains("00:14:5", Do("show OnEducatingList"));

        IAPManager.Instance.isNoAdUser = true;
        Do("click Staff_SpeedUp", "wait 2"); // the training counts down in whole seconds
        Assert.Empty(GroupManager.Instance.OnEducating);
        Assert.Equal(dev + 1, person.Skill_Dev);
        Assert.InRange(person.Salary - salary, 21, 30);
        Assert.Equal(1, Company.CompanyTotalEducation);
        Assert.Contains("nobody in training", Do("show Staff_TrainingList"));
    }

    [Fact]
    public void ARowIsListedShownAndClickedByANameWithASpace()
    {
        RunningCompany();
        ClickRow(Candidates, "Staff_Hire");
        Company.CompanyStaff[0].StaffName = "Ada Lovelace"; // the founder's name of two words
        Do("click Tab_Staff");
        // The path keeps the space, so the command must read everything after its verb as one
        // name.
        Assert.Contains("Ada Lovelace/Staff_Train", Do("buttons Ada Lovelace"));
        Assert.Contains("Staff_Train", Do("show Ada Lovelace"));
        Do("click Ada Lovelace/Staff_Train");
        // The training panel holds the founder's own StaffInformation object, not another
        // instance.
        Assert.Same(Company.CompanyStaff[0], MenuManager.Instance.EducationObject.GetComponent<Education_Staff>().Staff);
    }
}
