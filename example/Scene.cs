/*
 * Builds every game script with fresh widgets and runs the Awake methods, then the Start methods,
 * as a scene load would. It then advances time in fixed 0.02 s frames and turns taps, holds and
 * store presses into the calls the scripts expect. Each Scene reads and writes the same prefs
 * file, so a new Scene continues the saved game. Screen gathers the label texts into the text the
 * host prints.
 */
using System;
using Assets._Scripts;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Plays Unity's part: the scene with every script's fields wired, Awake then Start, 0.02 s frames,
    /// and the player's input as NGUI delivers it.
    /// </summary>
    public class Scene
    {
        public const float FrameTime = 0.02f;

        public readonly MenuManager Menu = new MenuManager
        {
            AdsWindow = new GameObject(),
            ClampAttackButton = new GameObject()
        };

        public readonly Statistics Statistics = new Statistics
        {
            ClicksLabel = new UILabel(),
            MasterLabel = new UILabel(),
            ScoresLabel = new UILabel(),
            KillsLabel = new UILabel(),
            PlayerDamageLabel = new UILabel(),
            RobotsDamageLabel = new UILabel(),
            RangLabel = new UILabel(),
            StWorldsLabel = new UILabel(),
            BadgeSprite = new UISprite()
        };

        public readonly Enemy Enemy = new Enemy
        {
            ScoreLabel = new UILabel(),
            EnemyHpLabel = new UILabel(),
            EnemyHpPercentLabel = new UILabel(),
            EnemyLevelLabel = new UILabel(),
            WaveLabel = new UILabel(),
            EnemyNameLabel = new UILabel(),
            TapDamageLabel = new UILabel(),
            AutoTapDamageLabel = new UILabel(),
            HpSlider = new UISlider(),
            EnemySprites = new UISprite(),
            FurySprite = new UISprite { enabled = false },
            Sounds = new[] { new UIPlaySound(), new UIPlaySound(), new UIPlaySound() },
            EnemyAnimator = new Animator(),
            HitAnimation = new Animation()
        };

        public readonly Ads Ads = new Ads
        {
            AdsButton = new UISprite(),
            StoreButton = new GameObject(),
            RewardLabel = new UILabel()
        };

        public readonly AdMob AdMob = new AdMob();
        public readonly CheckAch CheckAch = new CheckAch();
        public readonly GoogleService GoogleService = new GoogleService();

        public Scene()
        {
            // Set before any script's Awake or Start runs.
            UICamera.mainCamera = new Camera();
            // Closed before the scripts start, so the store window begins hidden.
            Menu.AdsWindow.SetActive(false);
            // Every Awake listed runs before any Start, so a Start can rely on what any Awake has
            // already set up, such as MenuManager.Mm.
            Menu.Awake();
            Statistics.Awake();
            Enemy.Awake();
            CheckAch.Awake();
            GoogleService.Awake();
            Menu.Start();
            Statistics.Start();
            Enemy.Start();
            Ads.Start();
            AdMob.Start();
            GoogleService.Start();
        }

        public void Wait(double seconds)
        {
            // The frame count is rounded from the seconds. For example, 1 s gives 50 frames and
            // 0.03 s gives 1.5, rounded to 2. 0.01 s gives 0.5, which Math.Round takes to the even
            // 0, so no frame runs.
            for (var frame = 0; frame < Math.Round(seconds / FrameTime); frame++)
            {
                // Time.deltaTime is static, so it is set again on every frame before the scripts
                // read it.
                Time.deltaTime = FrameTime;
                Enemy.FixedUpdate();
                Enemy.Update();
                Ads.Update();
            }
        }

        public void Tap()
        {
            // A tap is sent as press, click, press, with the first OnPress for touching down and
            // the second for lifting. One frame then runs, so each tap also advances time by 0.02
            // s.
            Enemy.OnPress();
            Enemy.OnClick();
            Enemy.OnPress();
            Wait(FrameTime);
        }

        public void Hold(double seconds)
        {
            // A hold sends no OnClick, so on its own it counts no tap; frames run between the
            // press and the release.
            Enemy.OnPress();
            Wait(seconds);
            Enemy.OnPress();
        }

        public void PressAd() => PressInStore(Ads.StoreButton, Ads.ShowRewardedAd);

        public void PressBuy() => PressInStore(Menu.ClampAttackButton, Enemy.BuyClampAttack);

        // A button in the store window takes a click only while it and the window are shown; a frame
        // follows, as after a tap.
        private void PressInStore(GameObject button, Action click)
        {
            if (Menu.AdsWindow.activeSelf && button.activeSelf)
            {
                click();
            }
            Wait(FrameTime);
        }

        /// <summary>
        /// Only reads state: the labels hold whatever the scripts last wrote, and the HP slider is
        /// shown with two decimals.
        /// </summary>
        public string Screen() =>
            $"Score: {Enemy.ScoreLabel.text} | {Enemy.EnemySprites.spriteName} | Level {Enemy.EnemyLevelLabel.text}" +
            $" | Wave {Enemy.WaveLabel.text}\nHP: {Enemy.EnemyHpLabel.text} ({Enemy.HpSlider.value:0.00}) | Tap damage:" +
            $" {Enemy.TapDamageLabel.text} | Autotap damage: {Enemy.AutoTapDamageLabel.text} | Fury: {(Enemy.FurySprite.enabled ? "on" : "off")}" +
            $"\nAd: {Ads.RewardLabel.text} (offer {Shown(Ads.StoreButton.activeSelf)}) | Store window:" +
            $" {(Menu.AdsWindow.activeSelf ? "open" : "closed")} | Auto-attack offer: {Shown(Menu.ClampAttackButton.activeSelf)}";

        private static string Shown(bool value) => value ? "shown" : "hidden";
    }
}
