using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Estimate panel of the new project (MenuManager.GameOnDevelopement). Each role gives a point on
/// the 0 to 25 scale of the competitors' role points (CompanyInformation.Competitor_Estimated_TotalPoint),
/// and the same formulas turn the points into the values Game_Launch copies into the new game.
/// </summary>
public class NewProjectPoint : MonoBehaviour
{
    [Header("Show Information")]
    public InputField GameName;
    public Text GameGenre;
    public Text Review;
    public Text ARPU;
    public Text CPI;
    public Text DevelopingTime;

    // The 18 genres in the order of CompanyInformation.Competitor_GameGenre and GroupManager.Genre_DevelopingTime.
    string[] Genre = { "Action", "Adventure", "Arcade", "Board", "Card", "Casino", "Dice", "Educational", "Family",
        "Music", "Puzzle", "Racing", "Role Playing", "Simulation", "Sports", "Strategy", "Trivia", "Word" };

    public void EstimatedGamePoint()
    {
        GameInformation Project = MenuManager.Instance.GameOnDevelopement;

        // Developers make the review, designers the cost of an install, product managers the
        // revenue per user and marketers the part of the install cost they save.
        float DevPoint = RolePoint(Project.Dev1, Project.Dev2, 0);
        float DesignPoint = RolePoint(Project.Designer1, Project.Designer2, 1);
        float PMPoint = RolePoint(Project.PM1, Project.PM2, 2);
        float MarketerPoint = RolePoint(Project.Marketer1, Project.Marketer2, 3);

        Project.Review = DevPoint / 5;
        Project.Retention = Project.Review / 8;
        Project.ARPU = (PMPoint / 25) * 10;

        // With no designer, or one whose point is under 1, an install costs 25, the most; a full
        // design team brings it down to 1.
        Project.CPI_Design = 25;
        if (DesignPoint > 1)
        {
            Project.CPI_Design = 25 / DesignPoint;
        }
        Project.CPI_Marketer = (MarketerPoint / 25) * (Project.CPI_Design * 0.9f);

        // The player's team takes the genre's full base time; competitors take 40% of it.
        int GenreNumber = System.Array.IndexOf(Genre, Project.GameGenre);
        Project.TimeToDevelpement = GenreNumber >= 0 ? GroupManager.Instance.Genre_DevelopingTime[GenreNumber] : 0f;
        Project.TimeToDevelpement_Setting = Project.TimeToDevelpement;

        Review.text = string.Format("{0:0.0}", Project.Review);
        ARPU.text = string.Format("{0:0.00} fab", Project.ARPU);
        CPI.text = string.Format("{0:0.00} fab", Project.CPI_Design - Project.CPI_Marketer);
        DevelopingTime.text = TimeText(Project.TimeToDevelpement);
    }

    /// <summary>
    /// The two slots' skills added and divided by 5, at most 25: one person of skill 100, or two
    /// of 63 and 62, give the top point; a team of two beginners of 40 gives 16, a middling
    /// competitor's point.
    /// </summary>
    float RolePoint(StaffInformation First, StaffInformation Second, int Skill)
    {
        float Point = (StaffSkill(First, Skill) + StaffSkill(Second, Skill)) / 5;
        if (Point > 25)
        {
            Point = 25;
        }
        return Point;
    }

    float StaffSkill(StaffInformation Staff, int Skill)
    {
        if (Staff == null) { return 0; }
        if (Skill == 0) { return Staff.Skill_Dev; }
        if (Skill == 1) { return Staff.Skill_Design; }
        if (Skill == 2) { return Staff.Skill_ProductManagement; }
        return Staff.Skill_Marketing;
    }

    public static string TimeText(float Seconds)
    {
        int Left = (int)Seconds;
        if (Left < 0)
        {
            Left = 0;
        }
        return string.Format("{0:00}:{1:00}:{2:00}", Left / 3600, Left % 3600 / 60, Left % 60);
    }

    public void ResetAll()
    {
        GameName.text = "";
        GameGenre.text = "";
        Review.text = "";
        ARPU.text = "";
        CPI.text = "";
        DevelopingTime.text = "";
    }
}
