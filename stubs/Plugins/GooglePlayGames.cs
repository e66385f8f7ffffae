// Stand-in for the Google Play Games plug-in: signs the player in through Social.localUser and keeps
// the best reported score of each leaderboard; ShowLeaderboardUI prints them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        class PlayGamesUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
        }

        public static PlayGamesPlatform Instance { get; private set; }
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.localUser = new PlayGamesUser();
            return Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool signedIn = Social.localUser.authenticated;
            if (signedIn && (!Scores.TryGetValue(board, out long best) || score > best))
            {
                Scores[board] = score;
            }
            callback?.Invoke(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (KeyValuePair<string, long> board in Scores)
            {
                Console.WriteLine("  " + board.Key + ": " + board.Value);
            }
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}
