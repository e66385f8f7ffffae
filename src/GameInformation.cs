using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameInformation : MonoBehaviour
{
    [Header("Basic Information")]
    public string ObjectName; //게임 프리팹 이름
    public CompanyInformation MyCompany; //해당 게임을 개발사가 만들었으면 개발사 정보가 기입되어있고, 해당 게임을 유저가 게시했으면 유저 정보가 기입되어있다.

    public string GameName; //이름
    public string GameGenre; //게임 장르
    
    public bool isGlobal; //이야 이제 슬슬 글로벌로 확장할 때가 됐군. 글로벌로 확장했는가 어쩐가

    public bool isOnDevelopement; //게임을 개발 중이면 랭킹 보드에 올라가지 않는다.
    public float TimeToDevelpement; //TimeToDevelpement만큼 시간이 흐르면 개발이 끝난 게임으로 전환됨
    public float TimeToDevelpement_Setting; 

    public bool isActiveFan; //이미 다운로드 한 팬들이 해당 게임 개발사의 모든 게임을 다운로드 했을 경우 false가 되어, 글로벌 팬이 아닌 게임 고유 팬들이 다운로드 할 때까지 대기하는 식으로 개발

    public int OutofFan; //FanOut 이후 몇 명이 다운로드 할 것인가를 판정하는 변수

    public bool isInfluenceMarketing; //팬이 아닌 유저들이 검색을 통해 해당 게임을 다운로드 할 때 영향력을 미치는가

    public float Review; //리뷰
    public float Retention; //유지력
    public float ARPU; //Average Revenue Per User
    public float CPI_Design; //Cost Per Install, 한 유저를 다운로드를 이끌어 내는 데 얼마나 들었는가
    public float CPI_Marketer; //Cost Per Install by Marketer

    [Header("Project Team")]
    public StaffInformation Dev1;
    public StaffInformation Dev2;
    public StaffInformation Designer1;
    public StaffInformation Designer2;
    public StaffInformation PM1;
    public StaffInformation PM2;
    public StaffInformation Marketer1;
    public StaffInformation Marketer2;

    [Header("Published Result")]
    public int Download;
    public float Revenue;
    public float TotalCost;
    public int TheNumber_ActiveUser;

    public bool isActiveUserOn;

    public bool isOnAdCampaign;
    public float AdBudget;
    public float DailyAdBudget;


    /// <summary>
    /// Marks the game as in development and starts a one-second countdown; when TimeToDevelpement
    /// reaches zero, DevelopingEnd runs once.
    /// </summary>
    public void DevelopementStart ()
    {
        isOnDevelopement = true; //개발을 시작하지열
        StartCoroutine("OnDeveloping"); //게임 개발을 시작하자
    }

    IEnumerator OnDeveloping ()
    {
        WaitForSeconds Delay = new WaitForSeconds(1);
        bool Developing = true;

        while (Developing)
        {
            // Each one-second tick takes 1 off TimeToDevelpement, so a value of 30 ends
            // development after about 30 seconds. A value already at or below zero still waits one
            // tick.
            TimeToDevelpement--;

            if (TimeToDevelpement <= 0)
            {
                Developing = false;
            }
            yield return Delay;
        }

        DevelopingEnd();
    }

    public void DevelopingEnd () //개발을 끝냈다.
    {
        // Leaves the development list before joining the rank list, so the game is never counted
        // as both in development and released.
        GroupManager.Instance.OnDeveloping.Remove(this); //개발 대기 리스트에서 지우고
        GroupManager.Instance.CheckList();

        // A game already marked global is not added to RankGame a second time.
        if (isGlobal == false) //이전에 글로벌 등록이 안된 게임이었다고 한다면
        {
            GroupManager.Instance.RankGame.Add(this); //개발이 끝났으니 랭킹 게임 리스트에 등록해주며, 글로벌 액션을 전개한다.
        }

        isOnDevelopement = false; //게임은 이미 끝났지요?

        //개발 중인 스태프들 다시 놀게해줌
        if (Dev1 != null) { Dev1.isWorking = false; }
        if (Dev2 != null) { Dev2.isWorking = false; }
        if (Designer1 != null) { Designer1.isWorking = false; }
        if (Designer2 != null) { Designer2.isWorking = false; }
        if (PM1 != null) { PM1.isWorking = false; }
        if (PM2 != null) { PM2.isWorking = false; }
        if (Marketer1 != null) { Marketer1.isWorking = false; }
        if (Marketer2 != null) { Marketer2.isWorking = false; }

        ActiveFan(); //앱의 팬들이 많이 들어오겠지

        // Games with an NPC owner, and games without an owner, start an ad campaign on release. A
        // player's own games only trigger the rating prompt and an achievement check.
        if (MyCompany.Owner != null) //해당 게임의 개발사가 있는 게임이다
        {
            if (MyCompany.Owner.isPlayer == false) //NPC가 개발하는 게임이다
            {
                ActiveAdCampaign(); //npc가 개발한 게임의 ad캠페인을 시작하고
                MyCompany.CheckLastGame(); //마지막 게임이 발매된거니까 경쟁사 NPC가 새 게임을 개발하게 도와주자
            }
            else //NPC가 개발하는 게임이 아니다
            {
                CheckRateUs();
                AcheivementManager.Instance.CurrentGoalStatus(3);
            }
        }
        else //다른 게임이다
        {
            ActiveAdCampaign();
        }

        if (MenuManager.Instance.ActiveCheck_GameTab.activeSelf == true) //만약 게임 편집탭이 켜져있는 상태에서 게임 개발이 끝났다면
        {
            MenuManager.Instance.GameViewportManager.Game_MyGameRank(); //업데이트 때리자
        }
    }

    public void CheckRateUs ()
    {
        // Asks for a rating on every third player game, at most once a day, until the player has
        // finished rating.
        if (GroupManager.Instance.Player.MyCompany.CompanyGame.Count % 3 == 0 && DataManager.Instance.FinishRate == false && DataManager.Instance.TodayRateShow == false)
        {
            AlarmManager.Instance.CheckAlarm(14);
            DataManager.Instance.TodayRateShow = true;
        }
    }

    /// <summary>
    /// Restarts only the loops whose flags were still on, for example after the coroutines were
    /// stopped.
    /// </summary>
    public void Game_Start () //진행 중이던 팬 유입, 광고, 유저 관리를 다시 시작
    {
        if (isActiveFan == true) { ActiveFan(); }
        if (isOnAdCampaign == true) { ActiveAdCampaign(); }
        if (isActiveUserOn == true) { ActiveUser(); }
    }

    public void ActiveFan()
    {
        isActiveFan = true; //홍보 시작
        // Fan turnout is rolled only once and then kept. For example, 1000 fans and a roll of 0.35
        // give OutofFan = 350, and a later restart keeps the leftover count.
        if (OutofFan == 0)
        {
            float Activation_Percent = Random.Range(0f, 1f);
            OutofFan = (int)(MyCompany.TheNumber_Fan * Activation_Percent); 
        }
        StartCoroutine("FanComing"); //등록 완료!
    }

    IEnumerator FanComing () //팬이 일정 시간마다 와요?
    {
        WaitForSeconds Delay = new WaitForSeconds(1); //1초마다
        while (OutofFan > 0)
        {
            // The upper bound of Random.Range is excluded, so OutofFan + 1 lets a roll take every
            // fan left and the loop ends.
            int NewInstalls = Random.Range(0, OutofFan + 1);
            Download += NewInstalls; //다운로드를 추가로 하고
            MyCompany.CompanyTotalDownload += NewInstalls;
            Revenue += NewInstalls * ARPU; //수익도 발생시키지?
            MyCompany.CompanyCash += NewInstalls * ARPU;
            MyCompany.CompanyRevenue += NewInstalls * ARPU;

            // Each install comes out of the pending fan pool, so the loop stops after every rolled
            // fan has downloaded.
            OutofFan -= NewInstalls; //이젠 해당 팬들이 떠났습니다..

            TheNumber_ActiveUser += NewInstalls; //인원도 추가
            MyCompany.TheNumber_ActiveUser += NewInstalls;

            if (isActiveUserOn == false) { ActiveUser(); }

            if (MyCompany.Owner != null)
            {
                if (MyCompany.Owner.isPlayer == true) //해당 게임이 플레이어의 제품이다.
                {
                    TranslateManager.Instance.Player_User_Fan();
                }
            }

            yield return Delay;
        }

        isActiveFan = false;
    }

    public void ActiveAdCampaign () //홍보 시작
    {
        // The daily budget is one thirtieth of the total. For example, AdBudget 3000 gives 100 per
        // tick, and it is recalculated each time the campaign is topped up.
        DailyAdBudget = AdBudget / 30;
        // The flag keeps a second AdCampaign coroutine from starting while one is running; later
        // calls only refresh DailyAdBudget. A paused loop that still waits for its round is
        // stopped before the new one starts.
        if (isOnAdCampaign == false)
        {
            isOnAdCampaign = true;
            StopCoroutine("AdCampaign");
            StartCoroutine("AdCampaign");
        }
    }

    IEnumerator AdCampaign ()
    {
        WaitForSeconds Delay = new WaitForSeconds(5); //5초마다

        while (AdBudget > 0 && isOnAdCampaign == true)
        {
            // The cost of each install is CPI_Design minus CPI_Marketer. For example, 1.0 - 0.2
            // gives 0.8, and 100 / 0.8 allows up to 124 installs per tick.
            float CostPerInstall = CPI_Design - CPI_Marketer;

            int Success = Random.Range(0, (int)(DailyAdBudget / CostPerInstall));

            // With fewer than 10 rolled installs, the campaign spends the whole remaining budget
            // in one go. If that buys less than one install, the budget is set to zero so the loop
            // ends.
            if (Success < 10)
            {
                Success = (int)(AdBudget / CostPerInstall);

                if (Success < 1)
                {
                    AdBudget = 0;
                }
            }
            
            AdBudget -= Success * CostPerInstall;
            TotalCost += Success * CostPerInstall;
            MyCompany.CompanyCash -= Success * CostPerInstall;
            MyCompany.CompanyAdCost -= Success * CostPerInstall;
            // Each install raises CPI_Design by 0.0001, so 1000 installs add 0.1 to the cost of
            // each later install.
            CPI_Design += Success * 0.0001f;

            Download += Success;
            MyCompany.CompanyTotalDownload += Success;
            Revenue += Success * ARPU; //수익도 발생시키지?
            MyCompany.CompanyCash += Success * ARPU;
            MyCompany.CompanyRevenue += Success * ARPU;

            TheNumber_ActiveUser += Success; //인원도 추가
            MyCompany.TheNumber_ActiveUser += Success;

            if (isActiveUserOn == false) { ActiveUser(); }

            if (MyCompany.Owner != null)
            {
                if (MyCompany.Owner.isPlayer == false)
                {
                    // An NPC with under 500 budget left puts 70% of its current cash back into ads
                    // while installs still cost more than zero.
                    if (AdBudget < 500 && CPI_Design - CPI_Marketer > 0)
                    {
                        AdBudget += MyCompany.CompanyCash * 0.7f;
                        ActiveAdCampaign();
                    }
                }

                if (MyCompany.Owner.isPlayer == true)
                {
                    TranslateManager.Instance.Player_User_Fan();
                    AcheivementManager.Instance.CurrentGoalStatus(6);
                    AcheivementManager.Instance.CurrentGoalStatus(7);
                }
            }
            yield return Delay;
        }

        isOnAdCampaign = false;
    }

    public void ActiveUser () //현재 사용 중인 유저들
    {
        isActiveUserOn = true;
        StartCoroutine("ActiveUserControl");
    }

    IEnumerator ActiveUserControl()
    {
        WaitForSeconds Delay = new WaitForSeconds(10);

        while (TheNumber_ActiveUser > 0)
        {
            // The share of users who leave each ten-second tick is one minus Retention. For
            // example, Retention 0.8 with 1000 users removes a random 0 to 200.
            float LeavingPercent = 1 - Retention; // 1 - Retention

            // The +1 keeps the range valid when the product truncates to 0, and it lets the last
            // user leave.
            int LeavingUsers = Random.Range(0, (int)(TheNumber_ActiveUser * LeavingPercent) + 1);

            TheNumber_ActiveUser -= LeavingUsers;
            MyCompany.TheNumber_ActiveUser -= LeavingUsers;

            // Reviews above 3 gain 1% of the leaving users as fans. Other reviews lose 10% of
            // them, and the fan count never drops below zero.
            if (Review > 3) //게임 리뷰가 좋을 때
            {
                if (LeavingUsers * 0.01f >= 1)
                {
                    MyCompany.TheNumber_Fan += (int)(LeavingUsers * 0.01f);
                }
            }
            else
            {
                if (MyCompany.TheNumber_Fan >= LeavingUsers * 0.1f)
                {
                    MyCompany.TheNumber_Fan -= (int) (LeavingUsers * 0.1f);
                }
                else
                {
                    MyCompany.TheNumber_Fan = 0;
                }
            }

            if (MyCompany.Owner != null)
            {
                if (MyCompany.Owner.isPlayer == true)
                {
                    TranslateManager.Instance.Player_User_Fan();

                    // Integer division, so a reviewer pops up only when at least 100 users left in
                    // this tick.
                    if (LeavingUsers / 100 > 0)
                    {
                        CheckReviewer();
                    }
                }
            }

            yield return Delay;
        }

        isActiveUserOn = false;
    }

    public void InfluenceMarketing ()
    {
        if (isInfluenceMarketing == false)
        {
            isInfluenceMarketing = true;

            // A timer value of exactly 10 is left as it is; any other value is reset to 0.1.
            if (AdManager.Instance.FreeReview.FreeReview_TimeLapsed != 10f)
            {
                AdManager.Instance.FreeReview.FreeReview_TimeLapsed = 0.1f;
            }
            AdManager.Instance.SubsidyAdTime = 90f;
            AdManager.Instance.FreeReview.FreeReview_On_GameObject.gameObject.SetActive(true);
            AdManager.Instance.FreeReview.FreeReview_On_GameObject.StartCoroutine("FreeReviewOn");

            AcheivementManager.Instance.CurrentProcess[8] += 1;
            AcheivementManager.Instance.CurrentGoalStatus(9);

            StartCoroutine("Go_InfluenceMarketing");
        }  
    }

    IEnumerator Go_InfluenceMarketing ()
    {
        // The install rate is taken once, when the campaign starts. It is the subscriber count
        // divided by FreeReview_On, and the value is truncated on each tick.
        float DailyInstall = AdManager.Instance.Subscriber / AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.FreeReview_On;
        WaitForSeconds Delay = new WaitForSeconds(1);

        // Runs for as long as the free review object stays active. When the object is turned off,
        // the marketing stops.
        while (AdManager.Instance.FreeReview.GetComponent<Ad_RewardedTrigger>().FreeReview_On_GameObject.gameObject.activeSelf)
        {
            int NewInstalls = (int)DailyInstall;
            Download += NewInstalls; //다운로드를 추가로 하고
            MyCompany.CompanyTotalDownload += NewInstalls;
            Revenue += NewInstalls * ARPU; //수익도 발생시키지?
            MyCompany.CompanyCash += NewInstalls * ARPU;
            MyCompany.CompanyRevenue += NewInstalls * ARPU;

            AdManager.Instance.Subscriber -= NewInstalls;

            TheNumber_ActiveUser += NewInstalls; //인원도 추가
            MyCompany.TheNumber_ActiveUser += NewInstalls;

            TranslateManager.Instance.Player_User_Fan();

            if (isActiveUserOn == false) { ActiveUser(); }
            yield return Delay;
        }

        isInfluenceMarketing = false;
    }

    /// <summary>
    /// Moves the game into the buying company; only the player's list of games in development
    /// takes a game the player bought, and a game the player sold leaves it. The isPlayer argument
    /// also decides whether an ad campaign is restarted.
    /// </summary>
    public void MA_GameMove (CompanyInformation WhichCompany, bool isPlayer)
    {
        MyCompany = WhichCompany;
        WhichCompany.CompanyGame.Add(this);
        if (isOnDevelopement)
        {
            if (isPlayer)
            {
                GroupManager.Instance.OnDeveloping.Add(this);
            }
            else
            {
                GroupManager.Instance.OnDeveloping.Remove(this);
            }
            GroupManager.Instance.CheckList();
        }
        else
        {
            // A local company's released game is ranked already; a global one joins the ranking.
            if (isGlobal)
            {
                GroupManager.Instance.RankGame.Add(this);
            }
            // A released game brings its earlier totals into the buying company, and its running
            // campaign and budget are dropped.
            MyCompany.CompanyTotalDownload += Download;
            MyCompany.CompanyRevenue += Revenue;
            MyCompany.CompanyAdCost -= TotalCost;
            MyCompany.TheNumber_ActiveUser += TheNumber_ActiveUser;

            isGlobal = false;
            isOnAdCampaign = false; //집행 중인 광고 캠페인 실행을 중단시키고
            AdBudget = 0f;//배정된 광고 예산도 날린다.
            }
        if (isPlayer == false)
        {
            ActiveAdCampaign();
        }
    }

    public void StopAll ()
    {
        // Stops every loop before the fields are reset, so no coroutine writes into the object
        // after it goes back to the pool.
        StopAllCoroutines();

        isGlobal = false;
        isOnDevelopement = false;
        TimeToDevelpement = 0;
        TimeToDevelpement_Setting = 0;

        isActiveFan = false;
        OutofFan = 0;

        isInfluenceMarketing = false;

        Review = 0f;
        Retention = 0f;
        ARPU = 0f;
        CPI_Design = 0f;
        CPI_Marketer = 0f;

        Dev1 = null;
        Dev2 = null;
        Designer1 = null;
        Designer2 = null;
        PM1 = null;
        PM2 = null;
        Marketer1 = null;
        Marketer2 = null;

        Download = 0;
        Revenue = 0f;
        TotalCost = 0f;
        TheNumber_ActiveUser = 0;

        isActiveUserOn = false;

        isOnAdCampaign = false;
        AdBudget = 0f;
        DailyAdBudget = 0f;

        // Resets everything, returns the object to the pool under ObjectName and deactivates it,
        // so it can be reused as a new game.
        ObjectPool.Instance.PushToPool(ObjectName, gameObject);
        gameObject.SetActive(false);
    }
    
    public void CheckReviewer()
    {
        GameObject Reviewer_GameObject = ObjectPool.Instance.PopFromPool("Reviewer");
        Reviewer_GameObject.transform.SetParent(MenuManager.Instance.ReviewerParent, false);
        // The reviewer is queued in MenuManager, and the review sequence starts only if none is
        // already running.
        MenuManager.Instance.Reviewer.Add(Reviewer_GameObject.GetComponent<Animation_Reviewer>());
        Reviewer_GameObject.transform.localScale = new Vector3(1, 1);
        Reviewer_GameObject.GetComponent<Animation_Reviewer>().Title = GameName;
        Reviewer_GameObject.GetComponent<Animation_Reviewer>().RatingNumber = Review;
        if (!MenuManager.Instance.isReviewing)
            MenuManager.Instance.ReviewingCheck();
    }

}
