/*
 * Holds the company and settings pages so that CloseAll can hide them together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenSize : MonoBehaviour
{
    [Header("Company pages")]
    public GameObject Profile;
    public GameObject Value;
    public GameObject Asset;
    public GameObject MarketShare;
    public GameObject MA;
    public GameObject NewProject;
    public GameObject Staff;
    public GameObject Game;
    public GameObject Rank;
    public GameObject User;

    [Header("Setting pages")]
    public GameObject Shop;
    public GameObject Goal;
    public GameObject Setting;

    /// <summary>
    /// Deactivating a page that is already hidden does nothing, so this can run whatever is
    /// showing; a page added as a field must also be added here to close with the others.
    /// </summary>
    public void CloseAll()
    {
        Profile.SetActive(false);
        Value.SetActive(false);
        Asset.SetActive(false);
        MarketShare.SetActive(false);
        MA.SetActive(false);
        NewProject.SetActive(false);
        Staff.SetActive(false);
        Game.SetActive(false);
        Rank.SetActive(false);
        User.SetActive(false);
        Shop.SetActive(false);
        Goal.SetActive(false);
        Setting.SetActive(false);
    }
}
