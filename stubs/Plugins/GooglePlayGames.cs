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
        public static PlayGamesPlatform Instance { get; private set; }
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        // The platform's user, not yet signed in, becomes Social.localUser.
        public static PlayGamesPlatform Activate()
        {
            Instance = new PlayGamesPlatform();
            Social.localUser = new LocalUser();
            return Instance;
        }

        // The scripts report only while signed in.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!Scores.TryGetValue(board, out long best) || score > best)
            {
                Scores[board] = score;
            }
            callback(true);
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
