using UnityEngine;
using UnityEngine.UI;

// Staff: the staff tab's buttons and candidates' panel, the texts of the staff, candidate and training rows, the fire
// and training dialogs, the training list's button and the tutorial's last button.
public static partial class GameScene
{
    static void BuildStaff()
    {
        var gm = Find<GroupManager>("GroupManager");
        var mm = Find<MenuManager>("MenuManager");
        var tut = Find<TutorialManager>("TutorialManager");
        // Four candidates, drawn again every 10 minutes.
        gm.RefreshCandidate_Setting = 600; gm.RefreshCandidate_Number = 4;

        GamesTab(mm, 7, "Staff", "Staff");
        Transform page = mm.Resolution_Current.Staff.transform;
        Find<TranslateManager>("TranslateManager").Staff_MaxStaffNumber = Label("StaffNumber", page, "");

        // The candidates' panel opens and closes through the profile handlers, which carry tutorial steps 5.3 to 5.5.
        GameObject recruit = Obj("RecruitPanel", page, false);
        mm.StaffRecruitViewportManager.transform.SetParent(recruit.transform, false);
        BtnEvent("Staff_RecruitOpen", page, "Player_ProfileOpen", "Recruit").OpenUI = recruit;
        var close = BtnEvent("Staff_RecruitClose", recruit.transform, "Player_ProfileClose", "Close");
        close.Close = recruit; close.OpenUI = tut.TutorialList[5];
        BtnEvent("Staff_Retry", recruit.transform, "Staff_Retry", "New candidates");
        BtnEvent("Staff_Headhunter", recruit.transform, "Staff_Headhunter", "Head hunter");

        StaffTexts(Find<UIObjectBar>("StaffUI"));
        StaffTexts(Find<UIObjectBar>("RecruitUI"));
        var bar = Find<UIObjectStaffEducationBar>("MyStaff");
        bar.StaffName = Label("Name", bar.transform, "");
        bar.TimeLeft = Label("TimeLeft", bar.transform, "");
        bar.TimeBar = Add<Image>("TimeBar", bar.transform);

        mm.Fire = Obj("FireDialog", canvas, false);
        Label("Text", mm.Fire.transform, "Let this person go?");
        mm.WhichStaff = BtnEvent("Staff_FireConfirm", mm.Fire.transform, "Staff_Fire", "Fire");
        BtnEvent("Staff_FireCancel", mm.Fire.transform, "ButtonEvent_Close", "Cancel").OpenUI = mm.Fire;

        // The training dialog: one button a skill, Staff_EducationStart(1 to 4).
        var education = mm.EducationObject.GetComponent<Education_Staff>();
        education.Card = StaffTexts(Add<UIObjectBar>("Card", education.transform));
        education.EducationTime = Label("TrainingTime", education.transform, "");
        string[] skills = { "Dev", "Design", "ProductManagement", "Marketing" };
        for (int i = 0; i < skills.Length; i++)
        {
            GameObject button = Obj("Staff_Train" + skills[i], education.transform);
            var team = AddEvent(button);
            team.Close = mm.EducationObject;
            int number = i + 1;
            Add<Button>(button).onClick.AddListener(() => team.Staff_EducationStart(number));
            Label("Text", button.transform, "Train " + skills[i]);
            education.Team.Add(team);
        }
        BtnEvent("Staff_TrainClose", education.transform, "ButtonEvent_Close", "Close").OpenUI = mm.EducationObject;

        // The final guide, shown once the tutorial's training is finished (step 11.1), closes the tutorial.
        GameObject final = tut.FinalGuide;
        Label("Text", final.transform, "Your staff is trained and your company is ready. Good luck!");
        var finish = BtnEvent("Tutorial_Finish", final.transform, "Player_ProfileClose", "Start playing");
        finish.Close = final; finish.OpenUI = mm.BottomPanel;

        // The training list's button: its idle look while nobody trains, its running look while someone does.
        var list = BtnEvent("Staff_TrainingList", canvas, "ButtonEvent_OnEducatingOpenClose", "Training");
        mm.EducationList = Label("Idle", list.transform, "nobody in training").gameObject;
        mm.EducationActive = Label("Running", list.transform, "training running").gameObject;
        mm.EducationActive.SetActive(false);
    }

    // Portrait, name, the four skills and the salary of a staff row.
    static UIObjectBar StaffTexts(UIObjectBar row)
    {
        row.StaffImage = Add<Image>("Portrait", row.transform);
        row.StaffName = Label("Name", row.transform, "");
        row.Skill_Dev = Label("Dev", row.transform, "");
        row.Skill_Design = Label("Design", row.transform, "");
        row.Skill_ProductManagement = Label("ProductManagement", row.transform, "");
        row.Skill_Marketing = Label("Marketing", row.transform, "");
        row.Salary = Label("Salary", row.transform, "");
        return row;
    }
}
