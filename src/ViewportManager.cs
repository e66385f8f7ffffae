using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewportManager : MonoBehaviour
{
    [Header("Rows")]
    public List<UIObjectBar> UIObject = new List<UIObjectBar>();
    public List<UIObjectTimeBar> GameDeveloping = new List<UIObjectTimeBar>();
    public List<UIObjectStaffEducationBar> MyStaff = new List<UIObjectStaffEducationBar>();
    public List<PieGraph> Company_PieGraph = new List<PieGraph>();
    public List<UIObjectGameBar> GameBar = new List<UIObjectGameBar>();

    public void MA_LocalMarket()
    {
    }

    public void MA_GlobalMarket()
    {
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
        MenuManager.Instance.MaxRevenue = 0f;
        for (int i = 0; i < MyGame.Count; i++)
        {
            if (MyGame[i].Download > MenuManager.Instance.MaxDownload) { MenuManager.Instance.MaxDownload = MyGame[i].Download; }
            if (MyGame[i].Revenue > MenuManager.Instance.MaxRevenue) { MenuManager.Instance.MaxRevenue = MyGame[i].Revenue; }
        }

        for (int i = MyGame.Count - 1; i >= 0; i--)
        {
            float Fill = 0f;
            if (MenuManager.Instance.MaxDownload > 0)
            {
                Fill = (float)MyGame[i].Download / MenuManager.Instance.MaxDownload;
            }
            // A game in development is not in the ranking yet, so IndexOf + 1 gives 0 (no place).
            AddGameBar("GameUI", MenuManager.Instance.GameParent, MyGame[i], Rank.IndexOf(MyGame[i]) + 1, Fill);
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
            float Fill = 0f;
            if (MenuManager.Instance.Rank_MaxDownload > 0)
            {
                Fill = (float)Rank[i].Download / MenuManager.Instance.Rank_MaxDownload;
            }
            AddGameBar("RankUI", MenuManager.Instance.Rank_DownloadParent, Rank[i], i + 1, Fill);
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
            float Fill = 0f;
            if (MenuManager.Instance.Rank_MaxRevenue > 0)
            {
                Fill = Rank[i].Revenue / MenuManager.Instance.Rank_MaxRevenue;
            }
            AddGameBar("RankUI", MenuManager.Instance.Rank_RevenueParent, Rank[i], i + 1, Fill);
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

    void AddGameBar(string PoolName, Transform Parent, GameInformation Game, int RankNumber, float Fill)
    {
        GameObject NewBar = Singleton<ObjectPool>.Instance.PopFromPool(PoolName);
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
            GameBar[i].Game = null;
            Singleton<ObjectPool>.Instance.PushToPool(PoolName, GameBar[i].gameObject);
        }
        GameBar.Clear();
    }

    IEnumerator Checking_GlobalMarket()
    {
        yield break;
    }
}
