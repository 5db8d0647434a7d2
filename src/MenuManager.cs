using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace Assets._Scripts
{
    public class MenuManager : MonoBehaviour
    {
        public static MenuManager Mm;
        public static bool AnimEnabled;
        public static bool SoundEnabled;

        // The store window, which holds the rewarded-ad offer and the auto-attack offer.
        public GameObject AdsWindow;
        public GameObject ClampAttackButton;

        public void Awake()
        {
            Mm = this;
            // Animation and sound are on until the player turns them off.
            AnimEnabled = ObscuredPrefs.GetBool("AnimEnabled", true);
            SoundEnabled = ObscuredPrefs.GetBool("SoundEnabled", true);
        }

        public void Start()
        {
            CheckClampAttack();
        }

        public void AdsDectivated()
        {
            AdsWindow.SetActive(false);
        }

        public void CheckClampAttack()
        {
            // Once auto-attack is bought, its offer is hidden.
            ClampAttackButton.SetActive(!Enemy.ClampAttack);
        }

        public void SendScore()
        {
            CheckAch.ChkAch.CheckAchievement();
            CheckAch.ChkAch.CheckLeader();
        }
    }
}
