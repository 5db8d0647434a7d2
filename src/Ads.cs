/*
 * Two components drive the game's ads. AdMob loads an interstitial when it starts, exposes itself
 * through a static field, and after showing an ad requests the next one into the same object. Ads
 * runs a rewarded-ad button from Update: while the ad service is ready, a 60-second countdown
 * hides the button, then shows it with the reward amount. ShowRewardedAd plays the ad, and
 * HandleShowResult doubles and saves the shared Enemy.PlayerScore on a finished view. Every
 * outcome then restarts the countdown.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Assets._Scripts
{
    public class AdMob : MonoBehaviour
    {
        /// <summary>
        /// Null until this component's Start has run AdMobInitialization.
        /// </summary>
        public static AdMob AdsMob;
        private GoogleMobileAds.Api.InterstitialAd interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");

        public void Start()
        {
            AdMobInitialization();
        }

        public void AdMobInitialization()
        {
            // Runs again after each show, so every call both sets the static reference and
            // requests a fresh ad into the one interstitial object.
            AdsMob = this;

            GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }

        public void ShowInterstitial()
        {
            // If the ad has not loaded yet, nothing is shown. Once one is shown, the next is
            // requested.
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                AdMobInitialization();
            }
        }
    }

    public class Ads : MonoBehaviour {

        public UISprite AdsButton;
        public GameObject StoreButton;
        public UILabel RewardLabel;

        /// <summary>
        /// Seconds left before the rewarded button is offered.
        /// </summary>
        private float _adsTime;
        private float _adsMultiplication;
        private bool _isAdsReady;

        public void Start()
        {
            AdsInitilize();
        }

        public void Update()
        {
            AdsCheck();
        }

        public void AdsInitilize()
        {
            // Called from Start and after every ad result, so each ad restarts the full 60-second
            // wait.
            _adsTime = 60f;
            _adsMultiplication = 2f;
            _isAdsReady = false;
        }

        public void AdsCheck()
        {
            // When the ad service is not ready, neither branch runs: the widgets keep their last
            // state and the countdown pauses.
            if (Advertisement.IsReady() && _isAdsReady)
            {
                AdsButton.enabled = true;
                StoreButton.SetActive(true);
                // Shows the gain, not the new total: a score of 150 with factor 2 gives 150*2-150
                // = 150.
                RewardLabel.text = "Play ADS for: " +
                                   DoubleToString.NumberCheck(Enemy.PlayerScore *
                                                              _adsMultiplication -
                                                              Enemy.PlayerScore);
            }
            else if (Advertisement.IsReady() && !_isAdsReady)
            {
                AdsButton.enabled = false;
                StoreButton.SetActive(false);
                // The label is written before the decrement, and the flag turns true once the time
                // reaches zero, so this branch never shows a negative number.
                RewardLabel.text = "ADS not ready... " + System.Convert.ToUInt16(_adsTime);
                // Subtracts real elapsed seconds, so the wait does not depend on frame rate.
                _adsTime -= 1.0f*Time.deltaTime;
                if (_adsTime <= 0f)
                {
                    _isAdsReady = true;
                }
                else if (_adsTime > 0f)
                {
                    _isAdsReady = false;
                }
            }
        }

        public void ShowRewardedAd()
        {
            if (Advertisement.IsReady())
            {
                ShowOptions options = new ShowOptions();
                // The outcome arrives later through this callback, not as a return value.
                options.resultCallback = HandleShowResult;

                Advertisement.Show(string.Empty, options);
            }
        }

        public void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");

                    // The score is multiplied in place, so 150 becomes 300, and saved.
                    Enemy.PlayerScore = _adsMultiplication * Enemy.PlayerScore;
                    // Persisted so the doubled score survives a restart.
                    ObscuredPrefs.SetDouble("PlayerScore", Enemy.PlayerScore);
                    MenuManager.Mm.AdsDectivated();
                    Debug.Log("Reward");

                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    // Skipped and failed views close the ads UI like a finished one but leave the
                    // score unchanged.
                    MenuManager.Mm.AdsDectivated();
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    MenuManager.Mm.AdsDectivated();
                    break;
            }

            AdsInitilize();
        }
    }
}
