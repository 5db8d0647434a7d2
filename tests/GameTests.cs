/*
 * Plays the game through Scene and checks labels, saved prefs and console output. Parallel runs
 * are turned off because tests share process-wide state: the PREFS_FILE environment variable,
 * Console.Out and the scripts' static fields. Kill taps until one more creature is defeated, and
 * Output captures what an action prints.
 */
using System;
using System.IO;
using Assets._Scripts;
using CodeStage.AntiCheat.ObscuredTypes;
using Example;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class GameTests
    {
        // xunit makes a new instance for each test, so each test has its own prefs file.
        public GameTests() => Environment.SetEnvironmentVariable("PREFS_FILE", Path.GetTempFileName());

        [Fact]
        public void NumberCheckShowsEveryValueShort()
        {
            // Below 1000 the number is only rounded to two decimals, so 29.87 stays "29.87" and
            // 150 stays "150".
            Assert.Equal("0.1", DoubleToString.NumberCheck(0.1));
            Assert.Equal("150", DoubleToString.NumberCheck(150));
            Assert.Equal("29.87", DoubleToString.NumberCheck(29.87));
            Assert.Equal("1.5K", DoubleToString.NumberCheck(1500));
            Assert.Equal("2.64M", DoubleToString.NumberCheck(2640000));
            Assert.Equal("1T", DoubleToString.NumberCheck(1e12));
            // 1e15 is 1000 to the power 5, one past "T", so the index is 0 and both letters are
            // 'a'.
            Assert.Equal("1aa", DoubleToString.NumberCheck(1e15));
            new Scene();
            // The Scene is built first and Hp is read only after it. "bh" means (power - 5) / 26 =
            // 1 and (power - 5) % 26 = 7, so the power is 38 and the value is about 22.2e114.
            Assert.Equal("22.2bh", DoubleToString.NumberCheck(Convert.ToDouble(Enemy.Hp[1000])));
        }

        [Fact]
        public void TapTakesPlayerDamageAndCounts()
        {
            var scene = new Scene();
            scene.Tap();
            scene.Statistics.View();
            // A single tap takes 1 HP from a 30 HP creature.
            Assert.Equal("29/30", scene.Enemy.EnemyHpLabel.text);
            Assert.Equal("Taps: 1", scene.Statistics.ClicksLabel.text);
        }

        [Fact]
        public void KillPaysAndLevelsUp()
        {
            var scene = new Scene();
            Kill(scene);
            Assert.Equal(("1", "2/10", "1"), (scene.Enemy.ScoreLabel.text, scene.Enemy.EnemyLevelLabel.text, scene.Enemy.WaveLabel.text));
            Assert.Equal((1, 2), (ObscuredPrefs.GetInt("totalKills"), ObscuredPrefs.GetInt("EnemyLevel")));
            // The saved TotalScore lags the label: it is 0 after the first kill, 2 after the
            // second, and 11 after seven more.
            Assert.Equal(0, ObscuredPrefs.GetDouble("TotalScore"));
            Kill(scene);
            Assert.Equal(2, ObscuredPrefs.GetDouble("TotalScore"));
            Kill(scene, 7);
            Assert.Equal(2 + 9, ObscuredPrefs.GetDouble("TotalScore"));
        }

        [Fact]
        public void HelpersDamageOverTime()
        {
            var scene = new Scene();
            // 10 s is 500 frames, and in that time the helpers alone take 1 HP.
            scene.Wait(10);
            Assert.Equal("29/30", scene.Enemy.EnemyHpLabel.text);
        }

        [Fact]
        public void MasterComesAtLevelTenAndDrainsTheScore()
        {
            var scene = new Scene();
            // Ten kills from level 1 reach level 10, where the Master appears and the saved wave
            // becomes 2.
            Kill(scene, 10);
            Assert.Equal(("Master", "120.69/120.69"), (scene.Enemy.EnemyLevelLabel.text, scene.Enemy.EnemyHpLabel.text));
            Assert.Equal(2, ObscuredPrefs.GetInt("EnemyWave"));
            scene.Wait(1);
            Assert.Equal("8.98", scene.Enemy.ScoreLabel.text);
            scene.Wait(10);
            Assert.Equal("0", scene.Enemy.ScoreLabel.text);
            var hp = (double) scene.Enemy.CurrentHpEnemy;
            scene.Tap();
            // Each of the ten kills took 30 taps. The tap while the score is drained is not
            // counted and takes less than 0.01 HP.
            Assert.Equal(10 * 30, (int) scene.Statistics.StClisks);
            Assert.True(hp - scene.Enemy.CurrentHpEnemy < 0.01);
            // The helpers bring the Master down, and taps count again.
            scene.Wait(1210);
            scene.Tap();
            Assert.Equal(10 * 30 + 1, (int) scene.Statistics.StClisks);
        }

        [Fact]
        public void RestartGoesOnWhereTheGameStopped()
        {
            var scene = new Scene();
            Kill(scene);
            // The new Scene reads the same prefs file, since PREFS_FILE is only set in the
            // constructor.
            scene = new Scene();
            scene.Statistics.View();
            Assert.Equal(("1", "2/10", "1"), (scene.Enemy.ScoreLabel.text, scene.Enemy.EnemyLevelLabel.text, scene.Enemy.WaveLabel.text));
            Assert.Equal(("Taps: 30", "Defeated creatures: 1"), (scene.Statistics.ClicksLabel.text, scene.Statistics.KillsLabel.text));
            Kill(scene, 9);
            scene = new Scene();
            // After reaching level 10, a fresh Scene shows the Master only once a frame has run.
            scene.Wait(Scene.FrameTime);
            Assert.Equal(("Master", "120.69/120.69"), (scene.Enemy.EnemyLevelLabel.text, scene.Enemy.EnemyHpLabel.text));
        }

        [Fact]
        public void ThousandthTapStartsFuryForTenSeconds()
        {
            var scene = new Scene();
            // 999 taps leave fury off; the 1000th tap plus one frame turns it on and doubles tap
            // damage from 1 to 2.
            for (var i = 0; i < 999; i++)
            {
                scene.Tap();
            }
            Assert.False(scene.Enemy.FurySprite.enabled);
            scene.Tap();
            scene.Wait(Scene.FrameTime);
            Assert.True(scene.Enemy.FurySprite.enabled);
            Assert.Equal("2", scene.Enemy.TapDamageLabel.text);
            // 10.1 s is 505 frames, enough for fury to end and tap damage to return to 1.
            scene.Wait(10.1);
            Assert.False(scene.Enemy.FurySprite.enabled);
            Assert.Equal("1", scene.Enemy.TapDamageLabel.text);
            for (var i = 0; i < 999; i++)
            {
                scene.Tap();
            }
            // A second touch in the frame of the thousandth tap takes the count past 1000 before Update.
            scene.Enemy.OnClick();
            scene.Tap();
            Assert.True(scene.Enemy.FurySprite.enabled);
        }

        [Fact]
        public void BoughtAutoAttackTapsWhileHeld()
        {
            var scene = new Scene();
            scene.Hold(1);
            // Before buying, a held press counts no taps.
            Assert.Equal(0, (int) scene.Statistics.StClisks);
            scene.Menu.AdsWindow.SetActive(true);
            // The window is opened first, because PressInStore ignores the button while the window
            // is closed.
            scene.PressBuy();
            Assert.False(scene.Menu.ClampAttackButton.activeSelf);
            Assert.False(scene.Menu.AdsWindow.activeSelf);
            scene.Hold(1);
            // One second is 50 frames, and 25 taps means one tap every two frames.
            Assert.Equal(25, (int) scene.Statistics.StClisks);
            // The purchase is saved, so a new Scene starts with the offer hidden.
            Assert.False(new Scene().Menu.ClampAttackButton.activeSelf);
        }

        [Fact]
        public void StatisticsShowCountsAndRank()
        {
            // Written before the Scene is built, so that the scripts' Awake and Start read 10.
            ObscuredPrefs.SetInt("Masters", 10);
            var scene = new Scene();
            scene.Statistics.View();
            Assert.Equal(("Defeated masters: 10", "Your rank: Warrior", "medal_02"),
                (scene.Statistics.MasterLabel.text, scene.Statistics.RangLabel.text, scene.Statistics.BadgeSprite.spriteName));
            Kill(scene, 10);
            scene.Statistics.View();
            Assert.Equal(("Taps: 300", "Defeated creatures: 10", "Highscore: 11", "Defeated masters: 11", "Your rank: Warrior"),
                (scene.Statistics.ClicksLabel.text, scene.Statistics.KillsLabel.text, scene.Statistics.ScoresLabel.text,
                    scene.Statistics.MasterLabel.text, scene.Statistics.RangLabel.text));
            scene = new Scene();
            scene.Statistics.View();
            Assert.Equal(("Your rank: Warrior", "medal_02"), (scene.Statistics.RangLabel.text, scene.Statistics.BadgeSprite.spriteName));
        }

        [Fact]
        public void RewardedAdCountsDownAndDoublesTheScore()
        {
            var scene = new Scene();
            Kill(scene);
            Assert.False(scene.Ads.StoreButton.activeSelf);
            Assert.StartsWith("ADS not ready... ", scene.Ads.RewardLabel.text);
            // Each round first waits 60.1 s, just past the countdown. Only Finished doubles the
            // score from 1 to 2, but every result closes the window and restarts the countdown at
            // 60.
            foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
            {
                scene.Wait(60.1);
                Assert.True(scene.Ads.StoreButton.activeSelf);
                Assert.Equal("Play ADS for: 1", scene.Ads.RewardLabel.text);
                scene.Menu.AdsWindow.SetActive(true);
                if (result == ShowResult.Finished)
                {
                    scene.PressAd();
                }
                else
                {
                    // Called directly, since the Advertisement stub always finishes and PressAd
                    // could not produce these results.
                    scene.Ads.HandleShowResult(result);
                    scene.Wait(Scene.FrameTime);
                }
                Assert.Equal(result == ShowResult.Finished ? "2" : "1", scene.Enemy.ScoreLabel.text);
                Assert.False(scene.Menu.AdsWindow.activeSelf);
                Assert.False(scene.Ads.StoreButton.activeSelf);
                Assert.Equal("ADS not ready... 60", scene.Ads.RewardLabel.text);
            }
            // The doubled score is saved and shows in a new Scene.
            Assert.Equal("2", new Scene().Enemy.ScoreLabel.text);
        }

        [Fact]
        public void InterstitialShowsOnceLoaded()
        {
            // An AdMob whose Start never ran prints nothing, while one started by a Scene shows
            // its ad unit.
            Assert.Empty(Output(new AdMob().ShowInterstitial));
            Assert.Contains("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", Output(new Scene().AdMob.ShowInterstitial));
        }

        [Fact]
        public void PlayGamesGetsProgressOnlyWhenSignedIn()
        {
            ObscuredPrefs.SetInt("Masters", 10);
            var scene = new Scene();
            Kill(scene, 2);
            // The first achievements and leaderboard calls print nothing; the next achievements
            // call prints a list that is still empty.
            Assert.Empty(Output(scene.GoogleService.ShowAchievement));
            Assert.Empty(Output(scene.GoogleService.ShowLeader));
            Assert.Equal("Achievements unlocked:", Output(scene.GoogleService.ShowAchievement).Trim());
            Kill(scene, 7);
            Assert.Equal("Achievements unlocked: YOUR_ACHIEVEMENT_ID_1, YOUR_ACHIEVEMENT_ID_2",
                Output(scene.GoogleService.ShowAchievement).Trim());
            // The kill is counted after the report: 8 kills and 10 masters.
            Assert.Equal("Leaderboard YOUR_LEADERBOARD_ID: 18", Output(scene.GoogleService.ShowLeader).Trim());
        }

        /// <summary>
        /// Taps once per kill wanted until the saved kill count moves, so with kills of 0 no tap is
        /// made.
        /// </summary>
        private static void Kill(Scene scene, int kills = 1)
        {
            for (var i = 0; i < kills; i++)
            {
                int before = scene.Statistics.StKills;
                while (scene.Statistics.StKills == before)
                {
                    scene.Tap();
                }
            }
        }

        /// <summary>
        /// Returns everything the action writes to the console while it runs, then puts the earlier
        /// writer back.
        /// </summary>
        private static string Output(Action action)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            action();
            Console.SetOut(console);
            return output.ToString();
        }
    }
}
