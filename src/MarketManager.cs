/*
 * Runs the company market: a five-second loop redraws the market-share pie from each company's
 * revenue in GroupManager.Instance.CarPersonAnimation, a timed cycle fills MAGlobalMarket with 5
 * to 20 pooled companies and replaces the unowned ones every 300 seconds, and a one-second
 * countdown sells the player's company to a pooled buyer held in GlobalCompany. The two countdowns
 * live in ResetGlobalTime and GlobalCompanyTime, which other calls set to start them or cut them
 * short. Pie slices are taken from and handed back to ObjectPool under "PieGraph", and companies
 * are taken under "Company".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketManager : MonoBehaviour
{
    /// <summary>
    /// Guards CheckMarketShare so the refresh loop starts once; this class never clears it, so the
    /// loop then runs for the life of the object.
    /// </summary>
    public bool isOnCompanyMarketShare;
    public Image Top_UI_MarketShare;

    public List<CompanyInformation> MALocalMarket = new List<CompanyInformation>();
    public List<CompanyInformation> MAGlobalMarket = new List<CompanyInformation>();

    public float AvailableIPOValue;
    /// <summary>
    /// Seconds left before the global market is renewed; Reset_GlobalMarket lowers it by one each
    /// second, and CheckGlobalMA drops it to 0.1 to force an early renewal.
    /// </summary>
    public float ResetGlobalTime;
    public CompanyInformation GlobalCompany;
    /// <summary>
    /// True while a sale countdown is pending; SellingSuccess loops on it and clears it once the
    /// sale is paid out.
    /// </summary>
    public bool ReadyToBuy;
    public float GlobalCompanyTime;

    public GameObject BuildNext;

    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last MarketManager to wake is the one
    /// other scripts reach.
    /// </summary>
    public static MarketManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CheckMarketShare()
    {
        if (!isOnCompanyMarketShare)
        {
            isOnCompanyMarketShare = true;
            StartCoroutine("Company_MarketShare");
        }
    }

    IEnumerator Company_MarketShare()
    {
        WaitForSeconds Delay = new WaitForSeconds(5f);

        while (true)
        {
            // Each pass first hands every slice from the previous pass back to the pool, so slices
            // do not pile up across refreshes.
            for (int i = 0; i < MenuManager.Instance.MarketShareViewportManager.Company_PieGraph.Count; i++)
            {
                ObjectPool.Instance.PushToPool("PieGraph", MenuManager.Instance.MarketShareViewportManager.Company_PieGraph[i].gameObject);
            }
            MenuManager.Instance.MarketShareViewportManager.Company_PieGraph.Clear();

            float TotalRevenue = 0f;

            for (int i = 0; i < GroupManager.Instance.CarPersonAnimation.Count; i++)
            {
                TotalRevenue = TotalRevenue + GroupManager.Instance.CarPersonAnimation[i].CompanyRevenue;
            }

            // With no revenue at all the shares below would divide by zero, so the pie stays empty
            // until some company earns.
            if (TotalRevenue != 0f)
            {
                float Angle = 0f;

                for (int i = 0; i < GroupManager.Instance.CarPersonAnimation.Count; i++)
                {
                    GameObject MarketShareObject = ObjectPool.Instance.PopFromPool("PieGraph");

                    MarketShareObject.transform.SetParent(MenuManager.Instance.MarketShareParent, false);
                    MarketShareObject.GetComponent<PieGraph>().FillAmount.color = GroupManager.Instance.CarPersonAnimation[i].CompanyBI;

                    // The legend entries are indexed by company position, so MS_CompanyBI,
                    // MS_CompanyName and MS_CompanyMS need at least as many entries as there are
                    // companies.
                    UIAnimationManager.Instance.MS_CompanyBI[i].color = GroupManager.Instance.CarPersonAnimation[i].CompanyBI;
                    UIAnimationManager.Instance.MS_CompanyName[i].text = GroupManager.Instance.CarPersonAnimation[i].CompanyName;
                    MarketShareObject.GetComponent<PieGraph>().FillAmount.fillAmount = GroupManager.Instance.CarPersonAnimation[i].CompanyRevenue / TotalRevenue;
                    // The format rounds to a whole percent: revenues 30 and 10 give a total of 40
                    // and show 75% and 25%.
                    UIAnimationManager.Instance.MS_CompanyMS[i].text = string.Format("{0:#0}%", (GroupManager.Instance.CarPersonAnimation[i].CompanyRevenue / TotalRevenue * 100f));

                    // The first company in the list also drives the top-bar share meter.
                    if (i == 0)
                    {
                        Top_UI_MarketShare.color = GroupManager.Instance.CarPersonAnimation[i].CompanyBI;
                        Top_UI_MarketShare.fillAmount = GroupManager.Instance.CarPersonAnimation[i].CompanyRevenue / TotalRevenue;
                    }

                    // Slices are laid end to end by rotating each to the running angle and then
                    // moving the angle back by its own sweep; with fills 0.75 and 0.25 the first
                    // slice sits at 0 degrees and the second at -270.
                    MarketShareObject.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Angle));
                    Angle = Angle - (MarketShareObject.GetComponent<PieGraph>().FillAmount.fillAmount * 360f);

                    MenuManager.Instance.MarketShareViewportManager.Company_PieGraph.Add(MarketShareObject.GetComponent<PieGraph>());
                    MarketShareObject.transform.localScale = new Vector3(1f, 1f);
                    MarketShareObject.SetActive(true);
                }
            }

            yield return Delay;
        }
    }

    public void LoginToGlobalMarket()
    {
        // The int overload excludes the upper bound, so 5 to 20 companies are added.
        int CompanyNumber = Random.Range(5, 21);
        for (int i = 0; i < CompanyNumber; i++)
        {
            GameObject CompanyObject = ObjectPool.Instance.PopFromPool("Company");
            CompanyObject.transform.SetParent(transform, false);
            CompanyInformation Comp = CompanyObject.GetComponent<CompanyInformation>();

            MAGlobalMarket.Add(Comp);

            CompanyObject.SetActive(true);
            Comp.CompanyOnGlobalMarket();
        }

        // The countdown ends by calling this method again, so login and renewal keep the global
        // market cycling.
        StartCoroutine("Reset_GlobalMarket");
    }

    public void CheckGlobalMA()
    {
        if (MAGlobalMarket.Count == 0)
        {
            // 0.1 passes one more loop check in Reset_GlobalMarket: it drops to -0.9 on that tick,
            // and the renewal follows after one more one-second wait.
            ResetGlobalTime = 0.1f;
            // The list is only redrawn while its viewport is open.
            if (MenuManager.Instance.MA_GlobalViewportManager.gameObject.activeSelf)
            {
                MenuManager.Instance.MA_GlobalViewportManager.MA_GlobalMarket();
            }
        }
    }

    IEnumerator Reset_GlobalMarket()
    {
        WaitForSeconds Delay = new WaitForSeconds(1f);

        // If ResetGlobalTime is already zero or less, the wait is skipped and the renewal runs at
        // once.
        while (ResetGlobalTime > 0f)
        {
            ResetGlobalTime = ResetGlobalTime - 1f;
            yield return Delay;
        }

        // ResetAll takes the company off the list, so the list is walked from its end.
        for (int i = MAGlobalMarket.Count - 1; i >= 0; i--)
        {
            // Companies with an owner are kept, so they stay in MAGlobalMarket next to the newly
            // added ones.
            if (MAGlobalMarket[i].Owner == null)
            {
                for (int game = 0; game < MAGlobalMarket[i].CompanyGame.Count; game++)
                {
                    MAGlobalMarket[i].CompanyGame[game].StopAll();
                }
                MAGlobalMarket[i].ResetAll();
            }
        }

        // Set after the renewal, as emptying the list sets it to 0.1.
        ResetGlobalTime = 300f;
        LoginToGlobalMarket();
    }

    /// <summary>
    /// Both branches prepare the buyer the same way and differ only in the countdown: 10 seconds
    /// when BuyNow is false, a random 45 to 300 seconds when it is true.
    /// </summary>
    public void GlobalCompanyBuyMyCompany(bool BuyNow)
    {
        if (!BuyNow)
        {
            GameObject CompanyObject = ObjectPool.Instance.PopFromPool("Company");
            CompanyObject.transform.SetParent(transform, false);
            CompanyInformation CompanyObjectInformation = CompanyObject.GetComponent<CompanyInformation>();
            CompanyObject.SetActive(true);

            GlobalCompany = CompanyObjectInformation;

            ReadyToBuy = true;
            GlobalCompanyTime = 10f;

            StartCoroutine("SellingSuccess");
        }
        else
        {
            GameObject CompanyObject = ObjectPool.Instance.PopFromPool("Company");
            CompanyObject.transform.SetParent(transform, false);
            CompanyInformation CompanyObjectInformation = CompanyObject.GetComponent<CompanyInformation>();
            CompanyObject.SetActive(true);

            GlobalCompany = CompanyObjectInformation;

            ReadyToBuy = true;
            GlobalCompanyTime = Random.Range(45f, 300f);

            StartCoroutine("SellingSuccess");
        }

        AcheivementManager.Instance.CurrentGoalStatus(12);
    }

    IEnumerator SellingSuccess()
    {
        CompanyInformation MyCompany = GroupManager.Instance.Player.MyCompany;

        WaitForSeconds Delay = new WaitForSeconds(1f);

        while (ReadyToBuy)
        {
            // Starting from 10, the value goes 9, 8, ... 0 and first falls below zero on the
            // eleventh pass, about ten seconds after the start.
            GlobalCompanyTime--;
            
            if(GlobalCompanyTime < 0)
            {
                // Cash is added before the leaderboard calls so ScoreBillionaires reports the new
                // total, and ScoreBestGameCompany reads CompanyAsset, so it must run before the
                // asset is zeroed below.
                GroupManager.Instance.Player.PlayerCash = GroupManager.Instance.Player.PlayerCash + GroupManager.Instance.Player.MyCompany.CompanySellingNumber;

                SocialRankManager.Instance.ScoreBillionaires();
                SocialRankManager.Instance.ScoreBestGameCompany();

                UIAnimationManager.Instance.PlusPlayerAssetNumber = GroupManager.Instance.Player.MyCompany.CompanySellingNumber;

                // The sold company is taken out of both market lists before its figures are
                // cleared.
                if (Instance.MALocalMarket.Contains(MyCompany))
                {
                    Instance.MALocalMarket.Remove(MyCompany);
                }
                if (Instance.MAGlobalMarket.Contains(MyCompany))
                {
                    Instance.MAGlobalMarket.Remove(MyCompany);
                }
                
                MyCompany.CompanyValue = 0f;
                MyCompany.CompanySellingNumber = 0f;
                MyCompany.CompanyAsset = 0f;
                MyCompany.CompanyCapital = 0f;
                MyCompany.CompanyCash = 0f;
                MyCompany.CompanyRevenue = 0f;
                MyCompany.CompanySubsidy = 0f;
                
                MyCompany.CompanyAdCost = 0f;
                MyCompany.CompanyStaffCost = 0f;
                MyCompany.CompanyMaintenanceCost = 0f;
                MyCompany.CompanyBuildingUpCost = 0f;
                MyCompany.CompanyMACost = 0f;
                MyCompany.CompanyProfit = 0f;

                MyCompany.Current_MaintenanceCost = 0f;
                MyCompany.Current_Building_Price = 0f;
                MyCompany.NextBuilding_ConstrucTime = 0f;
                MyCompany.NextBuilding_ResetTime = 0f;

                // The index only advances past kept staff, because removing a non-specialist
                // shifts the next entry into the same slot; specialists stay in CompanyStaff but
                // are marked as not working.
                for (int pn = 0; pn < MyCompany.CompanyStaff.Count;)
                {
                    if (!MyCompany.CompanyStaff[pn].isSpecialist)
                    {
                        MyCompany.CompanyStaff[pn].StopAll();
                        MyCompany.CompanyStaff.Remove(MyCompany.CompanyStaff[pn]);
                    }
                    else
                    {
                        MyCompany.CompanyStaff[pn].isWorking = false;
                        pn++;
                    }
                }

                // Each game is taken out of the shared development and ranking lists and stopped
                // before CompanyGame is cleared, and CheckList then runs on the updated lists.
                for (int gn = 0; gn < MyCompany.CompanyGame.Count; gn++)
                {
                    if (GroupManager.Instance.OnDeveloping.Contains(MyCompany.CompanyGame[gn]))
                    {
                        GroupManager.Instance.OnDeveloping.Remove(MyCompany.CompanyGame[gn]);
                    }
                    if (GroupManager.Instance.RankGame.Contains(MyCompany.CompanyGame[gn]))
                    {
                        GroupManager.Instance.RankGame.Remove(MyCompany.CompanyGame[gn]);
                    }
                    MyCompany.CompanyGame[gn].StopAll();
                }

                MyCompany.CompanyGame.Clear();
                GroupManager.Instance.CheckList();
                MyCompany.TheNumber_ActiveUser = 0;
                MyCompany.TheNumber_Fan = 0;
                MyCompany.BuildingNumber = 0;

                // Clearing the flag ends the loop after one more one-second wait.
                ReadyToBuy = false;
            }

            yield return Delay;
        }

        // These steps follow that last wait, so the sale is counted, the buyer company is reset
        // and the sell animation starts about a second after the cash is paid.
        GroupManager.Instance.Player.MyCompany.CompanyTotalMA++;

        AcheivementManager.Instance.CurrentGoalStatus(11);

        GlobalCompany.ResetAll();
        UIAnimationManager.Instance.MA_SellAnimation();
    }

    /// <summary>
    /// Rechecks the player's buildings, then hides the sale result and BuildNext before MA_Rest
    /// runs.
    /// </summary>
    public void StartNew()
    {
        GroupManager.Instance.Player.MyCompany.BuildingCheck();

        UIAnimationManager.Instance.MASellSuccess.SetActive(false);
        BuildNext.SetActive(false);

        TranslateManager.Instance.MA_Rest();
    }
}
