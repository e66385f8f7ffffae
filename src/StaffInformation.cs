/*
 * Holds one staff member's profile and drives their timed effects on the company. Generation fills
 * in a name, a portrait and four skills, then derives the salary from the skill total, so
 * RandomStaffSetting and SpecialistStaffSetting set the skills before they call RandomStaffSalary.
 * Once a person is hired, Event_StaffCost takes from company cash every second. EducationStart
 * runs a countdown whose length depends on the tier; when it ends, the skill named by the
 * WhichSkill field goes up, the tier is recomputed and the salary gets a raise. StopAll ends every
 * coroutine and returns the object to the shared pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StaffInformation : MonoBehaviour
{
    [Header("Basic Information")]
    public string ObjectName;
    public bool isSpecialist;
    /// <summary>
    /// Only CheckSkillTier sets this, and it is always 1, 2 or 3.
    /// </summary>
    public int SkillTier;
    public string StaffName;
    public int StaffImageNumber;
    public Sprite StaffImage;
    public float Salary;
    public float Skill_Dev;
    public float Skill_Design;
    public float Skill_ProductManagement;
    public float Skill_Marketing;
    public bool isWorking;
    /// <summary>
    /// Seconds left, counted down by one each second in WorkingCheck, which clears isWorking when
    /// the count runs out.
    /// </summary>
    public float WorkingTime;
    public bool isEducation;
    /// <summary>
    /// The skill that EducationEnd raises: 1 development, 2 design, 3 product management, 4
    /// marketing; any other value raises none.
    /// </summary>
    public int WhichSkill;
    /// <summary>
    /// Seconds of training left; it survives a load because EducationStart only resets it when not
    /// loading.
    /// </summary>
    public float EducationTime;
    /// <summary>
    /// Full length of the current training for its tier: 300, 600 or 900 seconds.
    /// </summary>
    public float EducationTime_Setting;

    public void PlayerSetting(StaffInformation Player)
    {
        // The name comes from the group's player record, not from the passed object's StaffName;
        // StaffImageNumber and the state flags keep their current values.
        StaffName = GroupManager.Instance.Player.PlayerName;
        StaffImage = Player.StaffImage;
        Salary = Player.Salary;
        Skill_Dev = Player.Skill_Dev;
        Skill_Design = Player.Skill_Design;
        Skill_ProductManagement = Player.Skill_ProductManagement;
        Skill_Marketing = Player.Skill_Marketing;
    }

    public void RandomStaffSetting()
    {
        RandomStaffName();
        RandomStaffImage();
        RandomStaffDev();
        RandomStaffDesign();
        RandomStaffPM();
        RandomStaffMarketing();
        RandomStaffSalary();

        // New staff start out idle and not in training.
        isWorking = false;
        isEducation = false;
    }

    /// <summary>
    /// Skill picks the strong skill: 0 development, 1 design, 2 product management, 3 marketing;
    /// these are zero-based, unlike the 1 to 4 codes in CheckSkillPackage.
    /// </summary>
    public void SpecialistStaffSetting(int Skill)
    {
        RandomStaffName();
        RandomStaffImage();
        SpecialistSkill(Skill);
        RandomStaffSalary();

        isSpecialist = true;
        isWorking = false;
        isEducation = false;
    }

    public void RandomStaffName()
    {
        // The integer overload excludes its upper bound, so the index runs from 1 to
        // TotalWorkername minus one and entry 0 of the name list is never picked.
        int NameNumber = Random.Range(1, TranslateManager.Instance.TotalWorkername);
        StaffName = $"{TranslateManager.Instance.NameWords[2][NameNumber]}";
    }

    public void RandomStaffImage()
    {
        // Any index of the shared portrait list; the index is stored in StaffImageNumber alongside
        // the sprite.
        int RandomImage = Random.Range(0, UIAnimationManager.Instance.StaffImage.Count);
        StaffImageNumber = RandomImage;
        StaffImage = UIAnimationManager.Instance.StaffImage[RandomImage];
    }

    public void SpecialistSkill(int Skill)
    {
        // The strong skill lands in 80 to 100 and the others in 1 to 65, because integer ranges
        // exclude their upper bound; a Skill outside 0 to 3 leaves all four skills unchanged.
        if (Skill == 0)
        {
            Skill_Dev = Random.Range(80, 101);
            Skill_Design = Random.Range(1, 66);
            Skill_ProductManagement = Random.Range(1, 66);
            Skill_Marketing = Random.Range(1, 66);
        }
        if (Skill == 1)
        {
            Skill_Dev = Random.Range(1, 66);
            Skill_Design = Random.Range(80, 101);
            Skill_ProductManagement = Random.Range(1, 66);
            Skill_Marketing = Random.Range(1, 66);
        }
        if (Skill == 2)
        {
            Skill_Dev = Random.Range(1, 66);
            Skill_Design = Random.Range(1, 66);
            Skill_ProductManagement = Random.Range(80, 101);
            Skill_Marketing = Random.Range(1, 66);
        }
        if (Skill == 3)
        {
            Skill_Dev = Random.Range(1, 66);
            Skill_Design = Random.Range(1, 66);
            Skill_ProductManagement = Random.Range(1, 66);
            Skill_Marketing = Random.Range(80, 101);
        }
    }

    public void RandomStaffDev()
    {
        // Without the head-hunter flag a skill rolls 1 to 40, with it 40 to 69; the other three
        // skill methods follow the same rule.
        if(AdManager.Instance.HeadHunterReady == false)
        {
            Skill_Dev = Random.Range(1, 41);
        }
        else
        {
            Skill_Dev = Random.Range(40, 70);
        }
    }

    public void RandomStaffDesign()
    {
        if (AdManager.Instance.HeadHunterReady == false)
        {
            Skill_Design = Random.Range(1, 41);
        }
        else
        {
            Skill_Design = Random.Range(40, 70);
        }
    }

    public void RandomStaffPM()
    {
        if (AdManager.Instance.HeadHunterReady == false)
        {
            Skill_ProductManagement = Random.Range(1, 41);
        }
        else
        {
            Skill_ProductManagement = Random.Range(40, 70);
        }
    }

    public void RandomStaffMarketing()
    {
        if (AdManager.Instance.HeadHunterReady == false)
        {
            Skill_Marketing = Random.Range(1, 41);
        }
        else
        {
            Skill_Marketing = Random.Range(40, 70);
        }
    }

    public void RandomStaffSalary()
    {
        // The float overload includes both ends, so the multiplier is 5 to 11. For skills 20, 30,
        // 10 and 40 (total 100) and a multiplier of 7, the salary is 700.
        float BonusSalary = Random.Range(5f, 11f);
        Salary = (Skill_Dev + Skill_Design + Skill_ProductManagement + Skill_Marketing) * BonusSalary;
    }

    /// <summary>
    /// The parameter hides the field of the same name. A value of 0 adds 5 to each skill whose
    /// purchase flag is set and then returns; 1 to 4 add 5 to a single skill. Every raise is capped
    /// at 100, so 97 becomes 100 rather than 102.
    /// </summary>
    public void CheckSkillPackage(int WhichSkill)
    {
        if (WhichSkill == 0)
        {
            if (IAPManager.Instance.Skilldev == true)
            {
                if (Skill_Dev + 5 <= 100)
                {
                    Skill_Dev = Skill_Dev + 5;
                }
                else
                {
                    Skill_Dev = 100;
                }
            }

            if (IAPManager.Instance.Skilldes == true)
            {
                if (Skill_Design + 5 <= 100)
                {
                    Skill_Design = Skill_Design + 5;
                }
                else
                {
                    Skill_Design = 100;
                }
            }

            if (IAPManager.Instance.Skillpm == true)
            {
                if (Skill_ProductManagement + 5 <= 100)
                {
                    Skill_ProductManagement = Skill_ProductManagement + 5;
                }
                else
                {
                    Skill_ProductManagement = 100;
                }
            }

            if (IAPManager.Instance.Skillmarket == true)
            {
                if (Skill_Marketing + 5 <= 100)
                {
                    Skill_Marketing = Skill_Marketing + 5;
                }
                else
                {
                    Skill_Marketing = 100;
                }
            }
            return;
        }

        if (WhichSkill == 1)
        {
            if (Skill_Dev + 5 <= 100)
            {
                Skill_Dev = Skill_Dev + 5;
            }
            else
            {
                Skill_Dev = 100;
            }
        }
        if (WhichSkill == 2)
        {
            if (Skill_Design + 5 <= 100)
            {
                Skill_Design = Skill_Design + 5;
            }
            else
            {
                Skill_Design = 100;
            }
        }
        if (WhichSkill == 3)
        {
            if (Skill_ProductManagement + 5 <= 100)
            {
                Skill_ProductManagement = Skill_ProductManagement + 5;
            }
            else
            {
                Skill_ProductManagement = 100;
            }
        }
        if (WhichSkill == 4)
        {
            if (Skill_Marketing + 5 <= 100)
            {
                Skill_Marketing = Skill_Marketing + 5;
            }
            else
            {
                Skill_Marketing = 100;
            }
        }
    }

    public void Event_StaffCost()
    {
        // Started by name; the loop never ends on its own, and StopAll is what halts it.
        StartCoroutine("StaffCost");
    }

    IEnumerator StaffCost()
    {
        var Delay = new WaitForSeconds(1f);

        while (true)
        {
            // The salary is spread over 86400 one-second ticks, so a full day of running takes one
            // whole Salary from cash and adds the same amount to the staff cost tally. Nothing is
            // charged while BuildingNumber is 0.
            if (GroupManager.Instance.Player.MyCompany.BuildingNumber != 0)
            {
                GroupManager.Instance.Player.MyCompany.CompanyStaffCost -= Salary / 86400;
                GroupManager.Instance.Player.MyCompany.CompanyCash -= Salary / 86400;
            }
            yield return Delay;
        }
    }

    IEnumerator WorkingCheck()
    {
        var Delay = new WaitForSeconds(1f);

        // The count drops by one each second, so a remainder such as 2.5 still takes three ticks
        // before isWorking clears.
        while (WorkingTime > 0)
        {
            WorkingTime--;
            yield return Delay;
        }
        isWorking = false;
    }

    public void EducationStart(bool isLoad)
    {
        isEducation = true;
        // The tier is computed first because it sets the training length: 300, 600 or 900 seconds
        // for tiers 1, 2 and 3.
        CheckSkillTier();

        if (SkillTier == 1)
        {
            // When a save is restored, isLoad is true and the remaining EducationTime is kept;
            // only the full length is reset.
            if (isLoad == false)
            {
                EducationTime = 300;
            }
            EducationTime_Setting = 300;
        }
        if (SkillTier == 2)
        {
            if (isLoad == false)
            {
                EducationTime = 600;
            }
            EducationTime_Setting = 600;
        }
        if (SkillTier == 3)
        {
            if (isLoad == false)
            {
                EducationTime = 900;
            }
            EducationTime_Setting = 900;
        }
        StartCoroutine("OnEducation");
    }

    /// <summary>
    /// The three checks run in order and a later match overwrites an earlier one, so the highest
    /// tier that applies wins. Skills of 75, 20, 20 and 20 give tier 3. A skill of exactly 40
    /// matches both the first and second checks and ends at tier 2. Any set of values matches at
    /// least one check.
    /// </summary>
    public void CheckSkillTier()
    {
        //1. Newbie(소양 40%, 입사 초기 혹은 로딩후 초기)
        if ((Skill_Dev < 41) &&
           (Skill_Design < 41) &&
           (Skill_ProductManagement < 41) &&
           (Skill_Marketing < 41))
        {
            SkillTier = 1;
        }

        //2. Normal(소양 70%)
        if (((Skill_Dev >= 40) && (Skill_Dev < 70)) ||
           ((Skill_Design >= 40) && (Skill_Design < 70)) ||
           ((Skill_ProductManagement >= 40) && (Skill_ProductManagement < 70)) ||
           ((Skill_Marketing >= 40) && (Skill_Marketing < 70)))
        {
            SkillTier = 2;
        }

        //3. Pro(소양 70%이상)
        if ((Skill_Dev >= 70) ||
            (Skill_Design >= 70) ||
            (Skill_ProductManagement >= 70) ||
            (Skill_Marketing >= 70))
        {
            SkillTier = 3;
        }
    }

    IEnumerator OnEducation()
    {
        var Delay = new WaitForSeconds(1f);

        // Counts down once per second and then finishes the training; StopAll, or deactivating the
        // object, ends the countdown early without calling EducationEnd.
        while (EducationTime > 0)
        {
            EducationTime--;
            yield return Delay;
        }
        EducationEnd();
    }

    public void EducationEnd()
    {
        // The person leaves the training list first. The training count and achievement progress
        // go up only when this person is still among the company staff.
        GroupManager.Instance.OnEducating.Remove(this);
        
        if (GroupManager.Instance.Player.MyCompany.CompanyStaff.Contains(this))
        {
            GroupManager.Instance.Player.MyCompany.CompanyTotalEducation += 1;
            AcheivementManager.Instance.CurrentGoalStatus(5);
        }

        GroupManager.Instance.CheckList();

        isEducation = false;

        // Training adds one point to the chosen skill, capped at 100.
        if (WhichSkill == 1)
        {
            if(Skill_Dev + 1 <= 100)
            {
                Skill_Dev++;
            }
            else
            {
                Skill_Dev = 100;
            }
        }

        if (WhichSkill == 2)
        {
            if (Skill_Design + 1 <= 100)
            {
                Skill_Design++;
            }
            else
            {
                Skill_Design = 100;
            }
        }

        if (WhichSkill == 3)
        {
            if (Skill_ProductManagement + 1 <= 100)
            {
                Skill_ProductManagement++;
            }
            else
            {
                Skill_ProductManagement = 100;
            }
        }

        if (WhichSkill == 4)
        {
            if (Skill_Marketing + 1 <= 100)
            {
                Skill_Marketing++;
            }
            else
            {
                Skill_Marketing = 100;
            }
        }

        // This runs after the skill is raised, so the raise follows the new tier.
        CheckSalaryAfterTierCheck();
    }

    public void CheckSalaryAfterTierCheck()
    {
        CheckSkillTier();

        // The first entry of CompanyStaff never gets a raise.
        if (GroupManager.Instance.Player.MyCompany.CompanyStaff[0] != this)
        {
            //Newbie Check
            if (SkillTier == 1)
            {
                // Raises by tier are 5 to 11 for tier 1, 11 to 20 for tier 2 and 21 to 30 for tier
                // 3; they are added to the existing salary rather than recomputed from the skills.
                float BonusSalary = Random.Range(5f, 11f);
                Salary += BonusSalary;
            }

            //Normal Check
            if (SkillTier == 2)
            {
                float BonusSalary = Random.Range(11f, 20f);
                Salary += BonusSalary;
            }

            //Pro Check
            if (SkillTier == 3)
            {
                float BonusSalary = Random.Range(21f, 30f);
                Salary += BonusSalary;
            }
        }
    }

    public void StopAll()
    {
        // Someone who leaves while in training leaves the training list too.
        GroupManager.Instance.OnEducating.Remove(this);
        // Stops the salary charge and any training countdown before the object goes back to the
        // pool under ObjectName.
        StopAllCoroutines();
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);
        gameObject.SetActive(false);
    }
}
