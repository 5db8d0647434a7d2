/*
 * Reports progress to the platform's social service through Unity's Social API. Awake publishes
 * the instance in a static field so other scripts can call it. CheckAchievement compares
 * Statistics.St.StMasterInt with eighteen rising thresholds and marks as complete every
 * achievement whose threshold is reached, including ones reported earlier. CheckLeader submits
 * kills plus that same value as one leaderboard score. Nothing is sent unless the local user is
 * signed in, and every report's success result is ignored.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace Assets._Scripts
{
    public class CheckAch : MonoBehaviour
    {
        private GameCenter gameCenter;
        /// <summary>
        /// Null until Awake runs, so callers must not use it earlier in startup.
        /// </summary>
        public static CheckAch ChkAch;

        public void Awake()
        {
            ChkAch = this;
            gameCenter = new GameCenter();
        }

        /// <summary>
        /// The checks are separate ifs, not else-if, so a value of 260 reports the first four
        /// achievements (1, 10, 100 and 250) in one call. Each reports 100.0, completing the
        /// achievement outright rather than adding partial progress.
        /// </summary>
        public void CheckAchievement()
        {
            // Sign-in is checked in every condition; when signed out, nothing is queued or retried
            // here, so progress only reaches the service on a later call made after sign-in.
            if (Statistics.St.StMasterInt >= 1 && Social.localUser.authenticated)
            {
                // The callback discards the success flag, so a failed report is neither logged nor
                // retried.
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 10 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 100 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 250 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0, success => { });
            }
            // Thresholds rise 1, 10, 100, 250, then by 100 up to 800, then by 250 from 1000 to
            // 3000.
            if (Statistics.St.StMasterInt>= 400 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 500 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 600 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 700 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 800 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_9", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 1000 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 1250 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_11", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 1500 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_12", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 1750 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_13", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 2000 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_14", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 2250 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_15", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 2500 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_16", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 2750 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_17", 100.0, success => { });
            }
            if (Statistics.St.StMasterInt >= 3000 && Social.localUser.authenticated)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_18", 100.0, success => { });
            }
        }

        public void CheckLeader()
        {
            // The leaderboard value is a plain sum: 40 kills and 260 gives 300.
            var leaderScore = Statistics.St.StKills + Statistics.St.StMasterInt;
            // Logged even when no report follows.
            Debug.Log(leaderScore);
            if (Social.localUser.authenticated)
            {
                // Submitted on every call; the service decides whether it beats the stored best,
                // and the result is ignored.
                Social.ReportScore(leaderScore, "YOUR_LEADERBOARD_ID",
                    success => { });
            }
        }
    }
}
