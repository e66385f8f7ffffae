/*
 * Records the shop's purchases: each Buy method asks AppStore.Purchase for a product id, and only
 * on a true answer sets the item's flag and starts its UIAnimationManager animation.
 * Animation_Number's closing steps then grant the item and call CheckButtonInterActive, which
 * reads the flags to disable the buttons of one-time items already bought.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's purchases: each button asks the store for its item; a paid item sets its flag and
/// plays its animation, whose last step (Animation_Number) grants it. An unpaid one grants nothing.
/// </summary>
public class IAPManager : MonoBehaviour
{
    /// <summary>
    /// Set to true on a paid answer and never reset here; for the one-time items they decide
    /// whether the item's button stays usable.
    /// </summary>
    [Header("Purchases")]
    public bool isNoAdUser;
    public bool Fab3;
    public bool Fab5;
    public bool Fab10;
    public bool Fab30;
    public bool Skilldev;
    public bool Skilldes;
    public bool Skillpm;
    public bool Skillmarket;
    public bool Specialistall;
    public bool Specialistdev;
    public bool Specialistdes;
    public bool Specialistpm;
    public bool Specialistmarket;

    [Header("Buttons of the one-time items")]
    public Button NoAdsButton;
    public Button SkilldevButton;
    public Button SkilldesButton;
    public Button SkillpmButton;
    public Button SkillmarketButton;
    public Button SpecialistallButton;
    public Button SpecialistdevButton;
    public Button SpecialistdesButton;
    public Button SpecialistpmButton;
    public Button SpecialistmarketButton;

    /// <summary>
    /// Set in Awake; Animation_Number reaches this class only through it.
    /// </summary>
    public static IAPManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// An item bought once cannot be bought again; the fab packs can.
    /// </summary>
    public void CheckButtonInterActive()
    {
        // Called from the end of each one-time item's animation, so the button turns off when that
        // step runs, not at the moment of payment.
        NoAdsButton.interactable = !isNoAdUser;
        SkilldevButton.interactable = !Skilldev;
        SkilldesButton.interactable = !Skilldes;
        SkillpmButton.interactable = !Skillpm;
        SkillmarketButton.interactable = !Skillmarket;
        SpecialistallButton.interactable = !Specialistall;
        SpecialistdevButton.interactable = !Specialistdev;
        SpecialistdesButton.interactable = !Specialistdes;
        SpecialistpmButton.interactable = !Specialistpm;
        SpecialistmarketButton.interactable = !Specialistmarket;
    }

    public void BuyNoAds()
    {
        // A false answer leaves the flag and the UI unchanged; the flag is set before the
        // animation starts so that CheckButtonInterActive, run at its end, already sees it.
        if (AppStore.Purchase("noads"))
        {
            isNoAdUser = true;
            UIAnimationManager.Instance.IAP_NoAdsAnimation();
        }
    }

    /// <summary>
    /// Fab packs can be bought again and again: each paid answer replays the animation, whose
    /// Set_Fab3 step adds 30,000 fab to PlayerCash, so two purchases give 60,000.
    /// </summary>
    public void BuyFab3()
    {
        if (AppStore.Purchase("fab3"))
        {
            Fab3 = true;
            UIAnimationManager.Instance.IAP_Fab3();
        }
    }

    public void BuyFab5()
    {
        if (AppStore.Purchase("fab5"))
        {
            Fab5 = true;
            UIAnimationManager.Instance.IAP_Fab5();
        }
    }

    public void BuyFab10()
    {
        if (AppStore.Purchase("fab10"))
        {
            Fab10 = true;
            UIAnimationManager.Instance.IAP_Fab10();
        }
    }

    public void BuyFab30()
    {
        // The id, the animation and the amount belong together: fab30 plays IAP_Fab30, whose step
        // adds 300,000 fab.
        if (AppStore.Purchase("fab30"))
        {
            Fab30 = true;
            UIAnimationManager.Instance.IAP_Fab30();
        }
    }

    /// <summary>
    /// Skill packages only set their flag here; their Set_SkillDev step merely turns the button
    /// off.
    /// </summary>
    public void BuySkillDev()
    {
        if (AppStore.Purchase("skill_dev"))
        {
            Skilldev = true;
            UIAnimationManager.Instance.IAP_SkillDev();
        }
    }

    public void BuySkillDes()
    {
        if (AppStore.Purchase("skill_design"))
        {
            Skilldes = true;
            UIAnimationManager.Instance.IAP_SkillDes();
        }
    }

    public void BuySkillPm()
    {
        if (AppStore.Purchase("skill_pm"))
        {
            Skillpm = true;
            UIAnimationManager.Instance.IAP_SkillPm();
        }
    }

    public void BuySkillMarketer()
    {
        if (AppStore.Purchase("skill_marketing"))
        {
            Skillmarket = true;
            UIAnimationManager.Instance.IAP_SkillMarketer();
        }
    }

    /// <summary>
    /// Its animation step calls JoinSpecialists(0, 1, 2, 3), so one purchase adds four specialists
    /// to the player's company, one per skill.
    /// </summary>
    public void BuySpecialistAll()
    {
        if (AppStore.Purchase("specialist_all"))
        {
            Specialistall = true;
            UIAnimationManager.Instance.IAP_SpecialistAll();
        }
    }

    /// <summary>
    /// Single specialists add one staff member each: dev is skill 0, design 1, product management
    /// 2, marketing 3.
    /// </summary>
    public void BuySpecialistDev()
    {
        if (AppStore.Purchase("specialist_dev"))
        {
            Specialistdev = true;
            UIAnimationManager.Instance.IAP_SpecialistDev();
        }
    }

    public void BuySpecialistDes()
    {
        if (AppStore.Purchase("specialist_design"))
        {
            Specialistdes = true;
            UIAnimationManager.Instance.IAP_SpecialistDes();
        }
    }

    public void BuySpecialistPm()
    {
        if (AppStore.Purchase("specialist_pm"))
        {
            Specialistpm = true;
            UIAnimationManager.Instance.IAP_SpecialistPm();
        }
    }

    public void BuySpecialistMarketer()
    {
        if (AppStore.Purchase("specialist_marketing"))
        {
            Specialistmarket = true;
            UIAnimationManager.Instance.IAP_SpecialistMarketer();
        }
    }
}
