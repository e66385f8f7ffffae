using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bar of a staff member in training: the name, the time left and a fill that grows as the time
/// runs out. Its speed-up button (Admanager_Staff_Complete) is a child that reads Staff.
/// </summary>
public class UIObjectStaffEducationBar : MonoBehaviour
{
    public StaffInformation Staff;

    [Header("Show Information")]
    public Text StaffName;
    public Text TimeLeft;
    public Image TimeBar;

    public void Edu_CountDown()
    {
        name = Staff.StaffName;
        StaffName.text = Staff.StaffName;
        StartCoroutine("EducationTimeCheck");
    }

    // Redrawn every frame until the training ends; the list stops it before pooling the bar.
    IEnumerator EducationTimeCheck()
    {
        while (true)
        {
            TimeLeft.text = NewProjectPoint.TimeText(Staff.EducationTime);
            TimeBar.fillAmount = 1 - Staff.EducationTime / Staff.EducationTime_Setting;
            if (!Staff.isEducation)
            {
                TimeBar.fillAmount = 1;
                yield break;
            }
            yield return null;
        }
    }
}
