/*
 * Loads saved player statistics, shows them in UI labels, and derives a rank and badge from the
 * count of defeated masters. Awake publishes the instance through the static St, Start loads saved
 * values with StatPreload, and View refreshes the rank through RankData before it writes every
 * label. RankData stores the rank and badge in ObscuredPrefs, where StatPreload finds them on the
 * next start. The click, kill, master and score values are only read here, never written back.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Assets._Scripts
{
    public class Statistics : MonoBehaviour
    {
        public UILabel ClicksLabel;
        public UILabel MasterLabel;
        public UILabel ScoresLabel;
        public UILabel KillsLabel;
        public UILabel PlayerDamageLabel;
        public UILabel RobotsDamageLabel;
        public UILabel RangLabel;
        public UILabel StWorldsLabel;

        /// <summary>
        /// Filled from the keys "totalClics", "totalKills" and "Masters" in StatPreload;
        /// StMasterInt alone drives the rank switch.
        /// </summary>
        public ObscuredInt StClisks;
        public ObscuredInt StKills;
        public ObscuredInt StMasterInt;
        public ObscuredString StPlayerRang;
        public ObscuredDouble TotalScore;
        /// <summary>
        /// The sprite name set on this object in the scene is the fallback badge when no
        /// "PlayerBadge" value has been saved.
        /// </summary>
        public UISprite BadgeSprite;

        /// <summary>
        /// Points at the instance whose Awake ran most recently, so with two Statistics objects the
        /// later one wins.
        /// </summary>
        public static Statistics St;

        public void Awake() // Создание объекта Статистики
        {
            St = this;
        }

        // Use this for initialization

        public void Start() // Предзагрузка статистики
        {
            StatPreload();
        }

        public void StatPreload()
        {
            StClisks = ObscuredPrefs.GetInt("totalClics");
            StKills = ObscuredPrefs.GetInt("totalKills");
            StMasterInt = ObscuredPrefs.GetInt("Masters");
            StPlayerRang = ObscuredPrefs.GetString("PlayerRang", "Newbie");
            // Reading the current spriteName as the default keeps the scene's badge for a player
            // with no saved badge.
            BadgeSprite.spriteName = ObscuredPrefs.GetString("PlayerBadge", BadgeSprite.spriteName);
            TotalScore = ObscuredPrefs.GetDouble("TotalScore");
        }

        public void View() // Вывод статистики
        {
            // Runs first so the rank label below shows the rank for the current master count, not
            // only the loaded one.
            RankData();
            ClicksLabel.text = "Taps: " + DoubleToString.NumberCheck(StClisks);
            KillsLabel.text = "Defeated creatures: " + DoubleToString.NumberCheck(StKills);
            ScoresLabel.text = "Highscore: " + DoubleToString.NumberCheck(TotalScore);
            MasterLabel.text = "Defeated masters: " + DoubleToString.NumberCheck(StMasterInt);
            // Damage values come from static fields on Enemy, not from this class's own saved
            // data.
            PlayerDamageLabel.text = "Tap damage:" + DoubleToString.NumberCheck(Enemy.PlayerDamage);
            RobotsDamageLabel.text = "Autotap damage: " + DoubleToString.NumberCheck(Enemy.RobotsDamage);
            RangLabel.text = "Your rank: " + StPlayerRang;
        }

        public void RankData()
        {
            // Cases match exact counts only, with no ranges. With StMasterInt at 10 the rank
            // becomes "Warrior" with "medal_02". At 11 no case matches, so the rank and badge
            // loaded or set earlier stay as they are.
            switch (StMasterInt) // Присвоение ранга
            {
                case 1: StPlayerRang = "Recruit";
                    BadgeSprite.spriteName = "medal_01";
                    break;
                case 10: StPlayerRang = "Warrior";
                    BadgeSprite.spriteName = "medal_02";
                    break;
                case 100: StPlayerRang = "Soldier";
                    BadgeSprite.spriteName = "medal_03";
                    break;
                case 250: StPlayerRang = "Sergeant";
                    BadgeSprite.spriteName = "medal_04";
                    break;
                case 400: StPlayerRang = "Officer";
                    BadgeSprite.spriteName = "medal_05";
                    break;
                case 500: StPlayerRang = "Luitenant";
                    BadgeSprite.spriteName = "medal_06";
                    break;
                case 600: StPlayerRang = "Captain";
                    BadgeSprite.spriteName = "medal_07";
                    break;
                case 700: StPlayerRang = "Major";
                    BadgeSprite.spriteName = "medal_08";
                    break;
                case 800: StPlayerRang = "Colonel";
                    BadgeSprite.spriteName = "medal_09";
                    break;
                case 1000: StPlayerRang = "General";
                    BadgeSprite.spriteName = "medal_10";
                    break;
                case 1250: StPlayerRang = "Cleaner";
                    BadgeSprite.spriteName = "medal_11";
                    break;
                case 1500: StPlayerRang = "Conqueror";
                    BadgeSprite.spriteName = "medal_12";
                    break;
                case 1750: StPlayerRang = "Liberator";
                    BadgeSprite.spriteName = "medal_13";
                    break;
                case 2000: StPlayerRang = "Lord";
                    BadgeSprite.spriteName = "medal_14";
                    break;
                case 2250: StPlayerRang = "Ruler";
                    BadgeSprite.spriteName = "medal_15";
                    break;
                case 2500: StPlayerRang = "King";
                    BadgeSprite.spriteName = "medal_16";
                    break;
                case 2750: StPlayerRang = "Annihilator";
                    BadgeSprite.spriteName = "medal_17";
                    break;
                case 3000: StPlayerRang = "Dark Emperor";
                    BadgeSprite.spriteName = "medal_18";
                    break;
            }

            // Flags the widget as changed so the new spriteName is drawn.
            BadgeSprite.MarkAsChanged();
            // Saved on every call, even when no milestone matched, so the next StatPreload reads
            // back the latest rank and badge.
            ObscuredPrefs.SetString("PlayerRang", StPlayerRang);
            ObscuredPrefs.SetString("PlayerBadge", BadgeSprite.spriteName);
        }
    } 
}
