using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewportManager : MonoBehaviour
{
    [Header("Rows")]
    public List<UIObjectBar> UIObject = new List<UIObjectBar>();
    public List<UIObjectTimeBar> GameDeveloping = new List<UIObjectTimeBar>();
    public List<UIObjectStaffEducationBar> MyStaff = new List<UIObjectStaffEducationBar>();
    public List<PieGraph> Company_PieGraph = new List<PieGraph>();
    public List<UIObjectGameBar> GameBar = new List<UIObjectGameBar>();
    public List<UIObjectMA> MARow = new List<UIObjectMA>();

    [Header("Global Market")]
    public Text GlobalMarketTime;

    /// <summary>
    /// The companies listed on the local market, one row each with its buy button (or, for the
    /// player's own listed company, its cancel button); the global list is hidden meanwhile.
    /// </summary>
    public void MA_LocalMarket()
    {
        ListMA(MarketManager.Instance.MALocalMarket, MenuManager.Instance.MA_LocalParent);
        MenuManager.Instance.MA_GlobalViewportManager.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The same for the global market; while the page is open Checking_GlobalMarket keeps it up
    /// to date.
    /// </summary>
    public void MA_GlobalMarket()
    {
        ListMA(MarketManager.Instance.MAGlobalMarket, MenuManager.Instance.MA_GlobalParent);
        MenuManager.Instance.MA_LocalViewportManager.gameObject.SetActive(false);
        gameObject.SetActive(true);

        if (gameObject.activeInHierarchy)
        {
            StopCoroutine("Checking_GlobalMarket");
            StartCoroutine("Checking_GlobalMarket");
        }
    }

    void ListMA(List<CompanyInformation> Market, Transform Parent)
    {
        for (int i = 0; i < MARow.Count; i++)
        {
            MARow[i].TradingCompany = null;
            ObjectPool.Instance.PushToPool("MAUI", MARow[i].gameObject);
        }
        MARow.Clear();

        for (int i = 0; i < Market.Count; i++)
        {
            GameObject NewRow = ObjectPool.Instance.PopFromPool("MAUI");
            UIObjectMA Row = NewRow.GetComponent<UIObjectMA>();
            NewRow.transform.SetParent(Parent, false);
            NewRow.transform.localScale = new Vector3(1f, 1f);
            // Named by place, so the rows' buttons can be told apart (Company1, Company2, ...).
            NewRow.name = string.Format("Company{0}", i + 1);
            MARow.Add(Row);
            NewRow.SetActive(true);
            Row.TradingCompany = Market[i];
            Row.Information_Company();
        }
    }

    /// <summary>
    /// The player's games, newest first, each with its place in the download ranking; the bars
    /// are scaled by the best of them (MaxDownload).
    /// </summary>
    public void Game_MyGameRank()
    {
        ClearGameBar("GameUI");
        List<GameInformation> MyGame = GroupManager.Instance.Player.MyCompany.CompanyGame;
        List<GameInformation> Rank = RankBy(true);

        MenuManager.Instance.MaxDownload = 0;
        for (int i = 0; i < MyGame.Count; i++)
        {
            if (MyGame[i].Download > MenuManager.Instance.MaxDownload) { MenuManager.Instance.MaxDownload = MyGame[i].Download; }
        }

        for (int i = MyGame.Count - 1; i >= 0; i--)
        {
            // A game in development is not in the ranking yet, so IndexOf + 1 gives 0 (no place).
            AddGameBar("GameUI", MenuManager.Instance.GameParent, MyGame[i], Rank.IndexOf(MyGame[i]) + 1, Share(MyGame[i].Download, MenuManager.Instance.MaxDownload));
        }
    }

    /// <summary>
    /// The released games of every company by downloads, scaled by the first (Rank_MaxDownload);
    /// the revenue ranking is hidden while this one shows.
    /// </summary>
    public void Rank_Download()
    {
        ClearGameBar("RankUI");
        List<GameInformation> Rank = RankBy(true);

        MenuManager.Instance.Rank_MaxDownload = Rank.Count > 0 ? Rank[0].Download : 0;
        for (int i = 0; i < Rank.Count; i++)
        {
            AddGameBar("RankUI", MenuManager.Instance.Rank_DownloadParent, Rank[i], i + 1, Share(Rank[i].Download, MenuManager.Instance.Rank_MaxDownload));
        }
        MenuManager.Instance.Rank_RevenueViewportManager.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The same by revenue, scaled by Rank_MaxRevenue; the download ranking is hidden.
    /// </summary>
    public void Rank_Revenue()
    {
        ClearGameBar("RankUI");
        List<GameInformation> Rank = RankBy(false);

        MenuManager.Instance.Rank_MaxRevenue = Rank.Count > 0 ? Rank[0].Revenue : 0f;
        for (int i = 0; i < Rank.Count; i++)
        {
            AddGameBar("RankUI", MenuManager.Instance.Rank_RevenueParent, Rank[i], i + 1, Share(Rank[i].Revenue, MenuManager.Instance.Rank_MaxRevenue));
        }
        MenuManager.Instance.Rank_DownloadViewportManager.gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    List<GameInformation> RankBy(bool isDownload)
    {
        List<GameInformation> Rank = new List<GameInformation>(GroupManager.Instance.RankGame);
        if (isDownload)
        {
            Rank.Sort((a, b) => b.Download.CompareTo(a.Download));
        }
        else
        {
            Rank.Sort((a, b) => b.Revenue.CompareTo(a.Revenue));
        }
        return Rank;
    }

    // A bar's fill: its figure as a part of the list's top figure (none while the top is 0).
    float Share(float Value, float Max)
    {
        return Max > 0 ? Value / Max : 0f;
    }

    void AddGameBar(string PoolName, Transform Parent, GameInformation Game, int RankNumber, float Fill)
    {
        GameObject NewBar = ObjectPool.Instance.PopFromPool(PoolName);
        UIObjectGameBar Bar = NewBar.GetComponent<UIObjectGameBar>();
        NewBar.transform.SetParent(Parent, false);
        NewBar.transform.localScale = new Vector3(1f, 1f);
        GameBar.Add(Bar);
        NewBar.SetActive(true);
        Bar.Game = Game;
        Bar.Information_Game(RankNumber, Fill);
    }

    void ClearGameBar(string PoolName)
    {
        for (int i = 0; i < GameBar.Count; i++)
        {
            ObjectPool.Instance.PushToPool(PoolName, GameBar[i].gameObject);
        }
        GameBar.Clear();
    }

    /// <summary>
    /// Each second while the global page is open: the time until the market is renewed, and the
    /// rows, listed again when companies came or went (bought, reset, a renewal) and otherwise
    /// refreshed, as prices change every second.
    /// </summary>
    IEnumerator Checking_GlobalMarket()
    {
        WaitForSeconds Delay = new WaitForSeconds(1f);

        while (gameObject.activeInHierarchy)
        {
            List<CompanyInformation> Market = MarketManager.Instance.MAGlobalMarket;
            bool Same = MARow.Count == Market.Count;
            for (int i = 0; Same && i < MARow.Count; i++)
            {
                Same = MARow[i].TradingCompany == Market[i];
            }

            if (Same)
            {
                for (int i = 0; i < MARow.Count; i++)
                {
                    MARow[i].Information_Company();
                }
            }
            else
            {
                ListMA(Market, MenuManager.Instance.MA_GlobalParent);
            }

            GlobalMarketTime.text = string.Format("{0:00}:{1:00}", (int)MarketManager.Instance.ResetGlobalTime / 60, (int)MarketManager.Instance.ResetGlobalTime % 60);

            yield return Delay;
        }
    }
}
