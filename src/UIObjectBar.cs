using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A staff row: portrait, name, the four skills and the daily salary. The same row serves the
/// company's staff list, the recruit list and the project's staff picker; its buttons are children
/// that find it with GetComponentInParent.
/// </summary>
public class UIObjectBar : MonoBehaviour
{
    public StaffInformation Staff;

    [Header("Show Information")]
    public Image StaffImage;
    public Text StaffName;
    public Text Skill_Dev;
    public Text Skill_Design;
    public Text Skill_ProductManagement;
    public Text Skill_Marketing;
    public Text Salary;

    [Header("My Staff Buttons")]
    public GameObject Fire;
    public GameObject Education;

    /// <summary>
    /// isMyStaff shows the fire and train buttons of the company's staff list. Someone in training
    /// can be neither trained again nor fired, someone on a project cannot be fired, and the
    /// founder (the first staff entry) is never fired.
    /// </summary>
    public void Information_Staff(bool isMyStaff)
    {
        // Named after the person, so the rows of a list can be told apart by name.
        name = Staff.StaffName;
        StaffImage.sprite = Staff.StaffImage;
        StaffName.text = Staff.StaffName;
        Skill_Dev.text = string.Format("{0}", Staff.Skill_Dev);
        Skill_Design.text = string.Format("{0}", Staff.Skill_Design);
        Skill_ProductManagement.text = string.Format("{0}", Staff.Skill_ProductManagement);
        Skill_Marketing.text = string.Format("{0}", Staff.Skill_Marketing);
        Salary.text = string.Format("{0:#,##0} fab / day", Staff.Salary);

        Fire.SetActive(isMyStaff && GroupManager.Instance.Player.MyCompany.CompanyStaff[0] != Staff && !Staff.isWorking && !Staff.isEducation);
        Education.SetActive(isMyStaff && !Staff.isEducation);
    }
}
