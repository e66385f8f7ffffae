using UnityEngine;
using UnityEngine.UI;

// The companies on the map as buttons, the construction panel with its bar and speed-up button, the asset page with
// its menu buttons, the profile, value and users tabs with their pages, the building panel and the upgrade panel.
public static partial class GameScene
{
    static void BuildCompany()
    {
        var mm = Find<MenuManager>("MenuManager");
        var tm = Find<TranslateManager>("TranslateManager");
        var tut = Find<TutorialManager>("TutorialManager");

        // A company on the map is touched as a whole: its button hands its MapInformation to TouchPanel.
        var company = Find<CompanyInformation>("Company");
        Add<MapInformation>(company.gameObject).Company = company;
        Btn(company.gameObject, Add<MapTouch>(company.gameObject), "Touch");
        for (int i = 0; i < company.Building.Count; i++) Label("Text", company.Building[i].transform, i == 0 ? "Under construction" : "Level " + i);

        // The construction panel: the running construction's bar and its speed-up button.
        GameObject construction = Obj("ConstructionPanel", canvas, false);
        mm.Information_ConstructBuilding = construction;
        Label("Text", construction.transform, "Your building is under construction");
        Find<TouchPanel>("TouchPanel").ConstructionBar = Add<Image>("ConstructionProgress", construction.transform);
        var speedUp = BtnEvent("Company_SpeedUp", construction.transform, "AdManager_Company_CompleteBuilding", "Finish now");
        speedUp.Close = construction; speedUp.OpenUI = tut.TutorialList[4];
        BtnEvent("Construction_Close", construction.transform, "ButtonEvent_CloseUI", "Close").Close = construction;

        // The asset page: the company's accounts and its building's value.
        var top = BtnEvent("Top_Asset", mm.Profile.transform.parent, "ButtonEvent_CompanyInformationUI", "Asset");
        top.CompanyInformation_Number = 3;
        mm.Asset = top.gameObject;
        Tab(mm, 3, "Asset", "Asset");
        Transform page = mm.Resolution_Current.Asset.transform;
        tm.Asset_Asset = Label("TotalAsset", page, ""); tm.Asset_Capital = Label("Capital", page, ""); tm.Asset_Cash = Label("Cash", page, "");
        tm.Asset_Revenue_Game = Label("RevenueGames", page, ""); tm.Asset_Revenue_Subsidy = Label("RevenueSubsidy", page, "");
        tm.Asset_Cost_Ad = Label("CostAds", page, ""); tm.Asset_Cost_Staff = Label("CostStaff", page, "");
        tm.Asset_Cost_Maintenance = Label("CostMaintenance", page, ""); tm.Asset_Cost_BuildingUp = Label("CostBuilding", page, "");
        tm.Asset_Cost_MA = Label("CostMA", page, ""); tm.Asset_Building = Label("BuildingValue", page, "");

        // The profile tab, and the value and users pages with theirs: what the company is worth, its users and fans.
        Tab(mm, 1, "Profile", "Profile");
        Tab(mm, 2, "Value", "Value");
        Transform value = mm.Resolution_Current.Value.transform;
        tm.Value_CompanyValueNumber = Label("CompanyValue", value, ""); tm.Value_CompanyActiveUser = Label("ActiveUsers", value, "");
        tm.Value_CompanyProfitperDownload = Label("ProfitPerDownload", value, ""); tm.Value_SellingPrice = Label("SellingPrice", value, "");
        Tab(mm, 10, "Users", "Users");
        tm.Users_ActiveUser = Label("ActiveUsers", mm.Resolution_Current.User.transform, "");
        tm.Users_Fan = Label("Fans", mm.Resolution_Current.User.transform, "");

        // The building as built, and the upgrade to the next level. Picture k is level k + 1: the building panel
        // shows the built level, the upgrade panel the next one.
        GameObject building = Obj("BuildingPanel", canvas, false), upgrade = Obj("UpgradePanel", canvas, false);
        var showBuilding = BtnEvent("Asset_Building", page, "ButtonEvent_Asset_Building", "Building");
        showBuilding.OpenUI = building;
        tm.Asset_Building_Level = Label("Level", building.transform, ""); tm.Asset_Building_MaxWorker = Label("MaxStaff", building.transform, "");
        tm.Asset_Building_Price = Label("Price", building.transform, "");
        BtnEvent("Building_Close", building.transform, "ButtonEvent_Close", "Close").OpenUI = building;

        var openUpgrade = BtnEvent("Company_ConstructOpen", page, "Company_ConstructOpen", "Upgrade");
        openUpgrade.OpenUI = upgrade;
        tm.Upgrade_Building_Level = Label("Level", upgrade.transform, ""); tm.Upgrade_Building_MaxWorker = Label("MaxStaff", upgrade.transform, "");
        tm.Upgrade_Building_Price = Label("NextPrice", upgrade.transform, "");
        BtnEvent("Company_Construct", upgrade.transform, "Company_Construct", "Build").Close = upgrade;
        BtnEvent("Upgrade_Close", upgrade.transform, "ButtonEvent_Close", "Close").OpenUI = upgrade;
        for (int i = 1; i <= 10; i++)
        {
            showBuilding.BuildingImage.Add(BuildingPicture(building.transform, i));
            openUpgrade.BuildingImage.Add(BuildingPicture(upgrade.transform, i));
        }
    }

    static GameObject BuildingPicture(Transform panel, int level)
    {
        GameObject picture = Obj("Level" + level, panel, false);
        Label("Text", picture.transform, "Level " + level);
        return picture;
    }
}

// Stands in for the engine's touch input on the map: a tap on a company hands its MapInformation to TouchPanel.
// Only companies with an owner stand on the map; the global market's cannot be touched.
public class MapTouch : MonoBehaviour
{
    void Update()
    {
        GetComponent<Button>().interactable = GetComponent<MapInformation>().Company.Owner != null;
    }

    void Touch()
    {
        TouchPanel.Instance.TouchBuilding(GetComponent<MapInformation>());
    }
}
