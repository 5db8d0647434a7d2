// Stand-in for Google Play Games: sign-in always succeeds and the reports are kept in memory for the
// achievements and leaderboard screens, which print them. It is not Play Games and reaches no server.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            /// <summary>
            /// Does nothing here; in Play Games this turns on saved-game support in the built
            /// configuration.
            /// </summary>
            public Builder EnableSavedGames() => this;

            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>Only here so that the namespace the scripts name exists.</summary>
    public interface ISavedGameClient
    {
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;
        private static PlayGamesPlatform instance;
        private readonly List<string> achievements = new List<string>();
        private readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();

        public ILocalUser localUser => this;

        public bool authenticated { get; private set; }

        /// <summary>
        /// The configuration argument is ignored here, whereas Play Games builds its client from
        /// it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100 && !achievements.Contains(achievementId))
            {
                achievements.Add(achievementId);
            }
            callback(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board, long.MinValue));
            }
            callback(authenticated);
        }

        public void ShowAchievementsUI() => Console.WriteLine("Achievements unlocked: " + string.Join(", ", achievements));

        public void ShowLeaderboardUI()
        {
            foreach (var pair in bestScores)
            {
                Console.WriteLine("Leaderboard " + pair.Key + ": " + pair.Value);
            }
        }
    }
}
