using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The training dialog (MenuManager.EducationObject): the staff card, how long a training takes at
/// the person's tier, and one start button per skill (Staff_EducationStart 1 to 4).
/// </summary>
public class Education_Staff : MonoBehaviour
{
    public StaffInformation Staff;

    [Header("Show Information")]
    public UIObjectBar Card;
    public Text EducationTime;
    public List<ButtonEvent> Team = new List<ButtonEvent>();

    public void Information_Staff()
    {
        Card.Staff = Staff;
        Card.Information_Staff(false);

        // Tiers 1 to 3 train for 300, 600 and 900 seconds (StaffInformation.EducationStart).
        Staff.CheckSkillTier();
        EducationTime.text = NewProjectPoint.TimeText(Staff.SkillTier * 300);

        for (int i = 0; i < Team.Count; i++)
        {
            Team[i].ProfileInformation = Staff;
        }
    }
}
