using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TouchPanel : MonoBehaviour
{
    // Company whose construction the panel shows and the speed-up button finishes
    public CompanyInformation Company;
    // Construction bar of the panel, following the company's own bar on the map
    public Image ConstructionBar;

    public static TouchPanel Instance;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Company != null)
        {
            ConstructionBar.fillAmount = Company.NextBuilding_ConstrucBar.fillAmount;
        }
    }

    // A touched building on the map; only the player's own building opens its construction
    public void TouchBuilding(MapInformation Map)
    {
        if (Map.Company != GroupManager.Instance.Player.MyCompany)
        {
            return;
        }
        if (DataManager.Instance.isNew)
        {
            // In the tutorial the building answers only at step 4, whose guide points at it;
            // touching it moves 4.1 to 4.2, the free speed-up
            if (TutorialManager.Instance.TutorialNumber == 4.1f || TutorialManager.Instance.TutorialNumber == 4.2f)
            {
                TutorialManager.Instance.TutorialNumber = 4.2f;
                ConstructionUI();
                TutorialManager.Instance.GuideImage_Open();
            }
        }
        else if (Map.Company.isOnConstruction)
        {
            ConstructionUI();
        }
    }

    // Opens the construction panel of the player's company
    public void ConstructionUI()
    {
        Company = GroupManager.Instance.Player.MyCompany;
        MenuManager.Instance.Information_ConstructBuilding.SetActive(true);
    }
}
