using GooglePlayGames;
using GooglePlayGames.BasicApi;
#if UNITY_ANDROID
#elif UNITY_IOS
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms.GameCenter;
#endif
using UnityEngine;

public class SocialRankManager : MonoBehaviour
{
    private static SocialRankManager sInstance;

    public static SocialRankManager Instance
    {
        get { return sInstance; }
        private set { }
    }

    private void Awake()
    {
        if (sInstance == null)
        {
            sInstance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.Activate();

        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => {
                if (success) { Debug.Log("GPGS Login yesyes"); }
                else { Debug.Log("GPGS Login nonono"); }
            });
        }
    }

    void HandleAuthenticated(bool success)
    {
        if (success)
        {
            Debug.Log("**** Handle Authenticated Success" + success.ToString());
        }
        else
        {
            Debug.Log("**** Handle Authenticated FAILED" + success.ToString());
        }
    }

    #region Uploading Score

    public const string Billionaires = "LEADERBOARD_ID_BILLIONAIRES";
    public const string BestGameCompany = "LEADERBOARD_ID_BEST_GAME_COMPANY";

    public void ScoreBillionaires()
    {
        long Score_Billionaires = (long)GroupManager.Instance.Player.PlayerCash;

        if (Social.localUser.authenticated)
        {
            ReportBillionaires(Billionaires, Score_Billionaires);
        }
    }

    public void ReportBillionaires(string leaderboardID, long score)
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, (bool success) =>
            {
                return;
            });
        }
    }

    public void ScoreBestGameCompany()
    {
        long Score_BestGameCompany = (long)GroupManager.Instance.Player.MyCompany.CompanyAsset;

        if (Social.localUser.authenticated)
        {
            ReportBestGameCompany(BestGameCompany, Score_BestGameCompany);
        }
    }

    public void ReportBestGameCompany(string leaderboardID, long score)
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, (bool success) =>
            {
                return;
            });
        }
    }

    #endregion

    #region Show and populate leaderboard Android/IOS
    public void ShowLeaderBoard()
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    PlayGamesPlatform.Instance.ShowLeaderboardUI();
                }
            });
        }
    }
    #endregion
}
