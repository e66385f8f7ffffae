using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Animation_Number : MonoBehaviour
{
    public void SetDefault()
    {
    }

    public void SetPlusFan()
    {
    }

    public void SetPlusGame()
    {
    }

    public void SetPlusAsset()
    {
    }

    public void SetPlusPlayerAsset()
    {
    }

    public void SetNoAds()
    {
    }

    public void Set_Fab3()
    {
    }

    public void Set_Fab5()
    {
    }

    public void Set_Fab10()
    {
    }

    public void Set_Fab30()
    {
    }

    public void Set_SkillDev()
    {
    }

    public void Set_SkillDes()
    {
    }

    public void Set_SkillPm()
    {
    }

    public void Set_SkillMarketer()
    {
    }

    public void Set_SpecialAll()
    {
    }

    public void Set_SpecialDev()
    {
    }

    public void Set_SpecialDes()
    {
    }

    public void Set_SpecialPm()
    {
    }

    public void Set_SpecialMarketer()
    {
    }
}
