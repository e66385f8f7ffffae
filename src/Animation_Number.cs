using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Animation_Number : MonoBehaviour
{
    public Text Number;

    /// <summary>
    /// A new M&A result starts from nothing: every M&A figure is cleared and hidden until its
    /// panel flies in (the moving-panel coroutines show them).
    /// </summary>
    public void SetDefault()
    {
        Animation_Number[] Figures = { UIAnimationManager.Instance.PlusFan, UIAnimationManager.Instance.PlusGame, UIAnimationManager.Instance.PlusAsset, UIAnimationManager.Instance.PlusPlayerAsset };
        for (int i = 0; i < Figures.Length; i++)
        {
            Figures[i].StopAllCoroutines();
            Figures[i].Number.text = "";
            Figures[i].gameObject.SetActive(false);
        }
    }

    // The bought company's fans, then its games, then its value: each count starts the next panel.
    public void SetPlusFan()
    {
        StartCoroutine(CountUp_MA(UIAnimationManager.Instance.PlusFanNumber, "+{0:#,##0}", "PlusGameMovingPanel"));
    }

    public void SetPlusGame()
    {
        StartCoroutine(CountUp_MA(UIAnimationManager.Instance.PlusGameNumber, "+{0:#,##0}", "PlusAssetMovingPanel"));
    }

    public void SetPlusAsset()
    {
        StartCoroutine(CountUp_MA(UIAnimationManager.Instance.PlusAssetNumber, "+{0:#,##0} fab", null));
    }

    // What the global buyer paid for the player's company.
    public void SetPlusPlayerAsset()
    {
        StartCoroutine(CountUp_MA(UIAnimationManager.Instance.PlusPlayerAssetNumber, "+{0:#,##0} fab", null));
    }

    /// <summary>
    /// Counts the figure up from 0 over one second, e.g. 1,200 fans shows +600 half-way; then
    /// starts the next panel's coroutine on UIAnimationManager, if there is one.
    /// </summary>
    IEnumerator CountUp_MA(float Target, string Format, string NextPanel)
    {
        for (float t = 0f; t < 1f; t += Time.deltaTime)
        {
            Number.text = string.Format(Format, (long)(Target * t));
            yield return null;
        }
        Number.text = string.Format(Format, Target);

        if (NextPanel != null)
        {
            UIAnimationManager.Instance.StartCoroutine(NextPanel);
        }
    }

    // The IAP steps run when the bought item's panel has flown in. The flags were set on the
    // store's paid answer: no ads and the skill packages take effect through them (rewards without
    // videos; StaffInformation.CheckSkillPackage for everyone hired from now on), so their step
    // only turns the item's button off.
    public void SetNoAds()
    {
        IAPManager.Instance.CheckButtonInterActive();
    }

    public void Set_Fab3()
    {
        AddFab(30000f);
    }

    public void Set_Fab5()
    {
        AddFab(50000f);
    }

    public void Set_Fab10()
    {
        AddFab(100000f);
    }

    public void Set_Fab30()
    {
        AddFab(300000f);
    }

    public void Set_SkillDev()
    {
        IAPManager.Instance.CheckButtonInterActive();
    }

    public void Set_SkillDes()
    {
        IAPManager.Instance.CheckButtonInterActive();
    }

    public void Set_SkillPm()
    {
        IAPManager.Instance.CheckButtonInterActive();
    }

    public void Set_SkillMarketer()
    {
        IAPManager.Instance.CheckButtonInterActive();
    }

    // Specialists by strong skill: 0 dev, 1 design, 2 product management, 3 marketing.
    public void Set_SpecialAll()
    {
        JoinSpecialists(0, 1, 2, 3);
    }

    public void Set_SpecialDev()
    {
        JoinSpecialists(0);
    }

    public void Set_SpecialDes()
    {
        JoinSpecialists(1);
    }

    public void Set_SpecialPm()
    {
        JoinSpecialists(2);
    }

    public void Set_SpecialMarketer()
    {
        JoinSpecialists(3);
    }

    void JoinSpecialists(params int[] Skills)
    {
        Number.text = "";
        for (int i = 0; i < Skills.Length; i++)
        {
            JoinSpecialist(Skills[i]);
        }
        IAPManager.Instance.CheckButtonInterActive();
    }

    // A fab pack's cash goes to the player.
    void AddFab(float Fab)
    {
        GroupManager.Instance.Player.PlayerCash += Fab;
        TranslateManager.Instance.Player_Asset_Information();
        SocialRankManager.Instance.ScoreBillionaires();
        Number.text = string.Format("+{0:#,##0} fab", Fab);
    }

    /// <summary>
    /// The specialist is drawn on the card SpecialStaff[Skill] and joins the player's company as
    /// staff with the same name, picture, skills and salary, paid from now on and kept when the
    /// company is sold; the card flies from Special_StartPos[Skill] to Special_TargetPos[Skill].
    /// </summary>
    void JoinSpecialist(int Skill)
    {
        StaffInformation Card = UIAnimationManager.Instance.SpecialStaff[Skill];
        Card.SpecialistStaffSetting(Skill);

        CompanyInformation MyCompany = GroupManager.Instance.Player.MyCompany;
        GameObject NewStaff = ObjectPool.Instance.PopFromPool("Staff");
        NewStaff.transform.SetParent(MyCompany.transform, false);
        StaffInformation SI = NewStaff.GetComponent<StaffInformation>();
        SI.isSpecialist = true;
        SI.StaffName = Card.StaffName;
        SI.StaffImageNumber = Card.StaffImageNumber;
        SI.StaffImage = Card.StaffImage;
        SI.Salary = Card.Salary;
        SI.Skill_Dev = Card.Skill_Dev;
        SI.Skill_Design = Card.Skill_Design;
        SI.Skill_ProductManagement = Card.Skill_ProductManagement;
        SI.Skill_Marketing = Card.Skill_Marketing;
        MyCompany.CompanyStaff.Add(SI);
        NewStaff.SetActive(true);
        SI.Event_StaffCost();

        Number.text += string.Format("{0}{1} ({2:0} / {3:0} / {4:0} / {5:0})", Number.text == "" ? "" : ", ", SI.StaffName,
            SI.Skill_Dev, SI.Skill_Design, SI.Skill_ProductManagement, SI.Skill_Marketing);
        StartCoroutine(SpecialistFlyIn(Card, Skill));
    }

    IEnumerator SpecialistFlyIn(StaffInformation Card, int Slot)
    {
        Transform Target = UIAnimationManager.Instance.Special_TargetPos[Slot];
        Card.transform.position = UIAnimationManager.Instance.Special_StartPos[Slot].position;
        Card.gameObject.SetActive(true);
        bool IsMoving = true;
        while (IsMoving)
        {
            Vector3 Dir = Target.position - Card.transform.position;
            if (Dir.magnitude > 10 * Time.deltaTime)
            {
                Card.transform.position += Dir.normalized * 10 * Time.deltaTime;
            }
            else
            {
                Card.transform.position = Target.position;
                IsMoving = false;
            }
            yield return null;
        }
    }
}
