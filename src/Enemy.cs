/*
 * Runs a tap-to-kill loop in which one on-screen creature loses health to player taps and to a
 * per-second robot damage, and is replaced when it dies. Awake builds the health and reward tables
 * and loads saved progress, Start picks the enemy for that state, and every frame EnemyCheck
 * drains health, calls Dead at zero, and refreshes labels while ShowDd runs the fury bonus. Dead
 * advances the creature counter, and after the tenth creature Boss spawns a stronger Master that
 * drains the score until it falls. Progress is written to ObscuredPrefs at each step.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets._Scripts
{
public class Enemy : MonoBehaviour
{
public static ObscuredDouble RobotsDamage;
public static ObscuredDouble PlayerDamage;
public static ObscuredDouble PlayerScore;
public static ObscuredInt LevelInt;
public static ObscuredInt CreatureLevelInt;
public static ObscuredInt MasterInt;
public static ObscuredInt BonusDamageInt;
public ObscuredDouble CurrentHpEnemy;
public ObscuredDouble MaxHpEnemy;
public ObscuredDouble MasterDamageDouble;
public UILabel ScoreLabel;
public UILabel EnemyHpLabel;
public UILabel EnemyHpPercentLabel;
public UILabel EnemyLevelLabel;
public UILabel WaveLabel;
public UILabel EnemyNameLabel;
public UILabel TapDamageLabel;
public UILabel AutoTapDamageLabel;
public UISlider HpSlider;
public UISprite EnemySprites;
public UISprite FurySprite;
public UIPlaySound[] Sounds;
public Animator EnemyAnimator;
public Animation HitAnimation;
/// <summary>
/// Per-wave health and reward tables stored as strings, indexed by wave minus one, with all 1001
/// slots filled in EnemyInitialization.
/// </summary>
public static ObscuredString[] Hp = new ObscuredString[1001];
public static ObscuredString[] Money = new ObscuredString[1001];
/// <summary>
/// Points to the most recently woken instance, set in Awake.
/// </summary>
public static Enemy En;
public static bool MissionStart;
public static bool BossBool;
public static bool Ddbool;
public static bool ClampAttack;
private int _bonusMultiplication;
/// <summary>
/// Tap count needed to start fury.
/// </summary>
private int _taptodd;
private float _dDtime;
private float _masterMultiplication;
/// <summary>
/// Seconds left before the next automatic tap while the enemy is held.
/// </summary>
private float _timeClamp;
private bool _isPressed = false;
public void Awake()
{
En = this;
EnemyInitialization();
}
public void Start()
{
EnemyPreload();
Resources.UnloadUnusedAssets();
}
public void Update()
{
EnemyCheck();
ShowDd();
}
public void FixedUpdate()
{
// Holding the enemy with ClampAttack bought fires one OnClick about every 0.02 s; inside
// FixedUpdate, Unity returns the fixed step from Time.deltaTime.
if (_timeClamp > 0)
{
_timeClamp -= Time.deltaTime;
}
else if (_isPressed && ClampAttack)
{
OnClick();
_timeClamp = 0.02f;
}
}
public void OnPress()
{
// Each call flips the pressed state, so calls must come in press and release pairs.
if (!_isPressed)
{
EnemyAnimator.SetBool("TapEn", true);
_isPressed = true;
if (MenuManager.AnimEnabled)
{
EnemySprites.color = Color.red;
}
}
else
{
EnemyAnimator.SetBool("TapEn", false);
_isPressed = false;
if (MenuManager.AnimEnabled)
{
EnemySprites.color = Color.white;
}
}
}
private void EnemyInitialization()
{
_masterMultiplication = 0.1f;
PlayerDamage = ObscuredPrefs.GetDouble("playerDamage", 1);
RobotsDamage = ObscuredPrefs.GetDouble("robotsDamage", 0.1);
PlayerScore = ObscuredPrefs.GetDouble("PlayerScore", 0);
ScoreLabel.text = string.Empty + DoubleToString.NumberCheck(PlayerScore);
LevelInt = ObscuredPrefs.GetInt("EnemyWave", 1);
MasterInt = ObscuredPrefs.GetInt("Master", 0);
CreatureLevelInt = ObscuredPrefs.GetInt("EnemyLevel", 1);
BossBool = ObscuredPrefs.GetBool("BossEnabled");
MissionStart = ObscuredPrefs.GetBool("MissionStart");
// Falls back to 0.1 per second if no Master has been spawned yet.
MasterDamageDouble = ObscuredPrefs.GetDouble("MasterDamage", _masterMultiplication);
ClampAttack = ObscuredPrefs.GetBool("BuyClampAttack");
BonusDamageInt = 0;
_dDtime = 10;
_bonusMultiplication = 1;
_taptodd = 1000;
Ddbool = false;
Hp[0] = "30";
Hp[1] = "78";
Hp[2] = "72";
Hp[3] = "113";
Hp[4] = "176";
Hp[5] = "277";
Hp[6] = "434";
Hp[7] = "682";
Hp[8] = "1070";
Hp[9] = "1680";
Hp[10] = "2640";
Hp[11] = "4140";
Hp[12] = "6492";
Money[0] = "1";
Money[1] = "1";
Money[2] = "2";
Money[3] = "3";
Money[4] = "4";
Money[5] = "5";
Money[6] = "10";
Money[7] = "16";
Money[8] = "26";
Money[9] = "41";
Money[10] = "66";
Money[11] = "105";
Money[12] = "169";
double previousHp = 4140;
double previousMoney = 125;
// Wave 13 onward is computed from the last value. For i = 13, hp = ceil(4140 × 1.57f) = 6500 and
// money = ceil(125 × 1.56f) = 195.
for (int i = 13; i < 1001; i++)
{
double hp;
double money;
if (i < 300)
{
hp = Math.Ceiling(previousHp * 1.57f);
money = Math.Ceiling(previousMoney * 1.56f);
}
else
{
// From wave 300 the growth slows to about 20% per wave, which keeps the larger values from growing
// as fast.
hp = Math.Ceiling(previousHp * 1.20f);
money = Math.Ceiling(previousMoney * 1.19f);
}
previousHp = hp;
Hp[i] = hp.ToString();
previousMoney = money;
Money[i] = money.ToString();
}
}
private void EnemyPreload()
{
ChangeEnemySprite();
// An EnemyLevel of zero means the game was saved during a Master fight. Boss had already raised
// LevelInt after setting the health, so LevelInt - 2 selects the same row Boss used. For example,
// a Master on wave 3 uses Hp[2] × 4.023, saves wave 4, and reloads Hp[4 - 2].
if (CreatureLevelInt == 0)
{
BossBool = true;
ObscuredPrefs.SetBool("BossEnabled", BossBool);
CreatureLevelInt = 0;
ObscuredPrefs.SetInt("EnemyLevel", CreatureLevelInt);
MaxHpEnemy = Convert.ToDouble(Hp[LevelInt - 2])*4.023;
CurrentHpEnemy = MaxHpEnemy;
HpSlider.value = (float)(CurrentHpEnemy/MaxHpEnemy);
EnemyLevelLabel.text = "Master";
WaveLabel.text = string.Empty;
ObscuredPrefs.SetInt("EnemyWave", LevelInt);
ObscuredPrefs.SetInt("Master", MasterInt);
}
else
{
EnemyLevelLabel.text = string.Empty + CreatureLevelInt + "/10";
WaveLabel.text = string.Empty + LevelInt;
MaxHpEnemy = Convert.ToDouble(Hp[LevelInt - 1]);
CurrentHpEnemy = MaxHpEnemy;
}
HpSlider.value= 1;
}
private void EnemyCheck()
{
// Robot damage is per second, so scaling by frame time keeps it the same at any frame rate. Fury
// doubles it as well.
CurrentHpEnemy -= RobotsDamage*Time.deltaTime*_bonusMultiplication;
if (CurrentHpEnemy <=0)
{
// Dead refills health to the maximum, so any damage past zero is lost.
Dead();
}
EnemyHpLabel.text = string.Empty + DoubleToString.NumberCheck(CurrentHpEnemy) + "/" +
DoubleToString.NumberCheck(MaxHpEnemy);
TapDamageLabel.text = string.Empty + DoubleToString.NumberCheck(PlayerDamage*_bonusMultiplication);
AutoTapDamageLabel.text = string.Empty +
DoubleToString.NumberCheck(RobotsDamage*_bonusMultiplication);
if (BossBool)
{
EnemyLevelLabel.color = Color.red;
ScoreLabel.color = Color.red;
if (PlayerScore > 0)
{
// The drain rate is set once by MasterDamage as 10% of the score, so the score runs out in about
// 10 s. For example, a score of 500 drains at 50 per second.
PlayerScore -= MasterDamageDouble*Time.deltaTime;
ScoreLabel.text = string.Empty + DoubleToString.NumberCheck(PlayerScore);
}
else if(PlayerScore <= 0)
{
PlayerScore = 0;
ScoreLabel.text = string.Empty + DoubleToString.NumberCheck(PlayerScore);
// Once the score is empty, OnClick ignores every tap until the Master falls.
MissionStart = true;
ObscuredPrefs.SetBool("MissionStart", MissionStart);
}
if (MenuManager.AnimEnabled)
{
EnemyAnimator.SetBool("AttackEn", true);
EnemyAnimator.SetBool("IdleEn", false);
}
}
else if(!BossBool)
{
EnemyHpPercentLabel.color = Color.white;
EnemyLevelLabel.color = Color.white;
WaveLabel.color = Color.white;
ScoreLabel.color = Color.white;
ScoreLabel.text = string.Empty + DoubleToString.NumberCheck(PlayerScore);
if (MenuManager.AnimEnabled)
{
EnemyAnimator.SetBool("AttackEn", false);
EnemyAnimator.SetBool("IdleEn", true);
}
}
HpSlider.value = (float)(CurrentHpEnemy/MaxHpEnemy);
}
public void ShowDd()
{
// Fury starts once the tap counter reaches _taptodd. It then doubles damage for 10 s.
if (BonusDamageInt >= _taptodd)
{
Ddbool = true;
_dDtime -= 1*Time.deltaTime;
TapDamageLabel.color = Color.green;
AutoTapDamageLabel.color = Color.green;
if (_dDtime >= 0)
{
_bonusMultiplication = 2;
FurySprite.enabled = true;
}
else if (_dDtime <= 0)
{
Ddbool = false;
BonusDamageInt = 0;
TapDamageLabel.color = Color.white;
AutoTapDamageLabel.color = Color.white;
FurySprite.enabled = false;
}
}
else if(BonusDamageInt >= 0)
{
_bonusMultiplication = 1;
_dDtime = 10;
}
else if(BonusDamageInt != _taptodd)
{
FurySprite.enabled = false;
}
}
public void MasterDamage()
{
// Uses the score at the moment the Master spawns, which already includes the reward for the tenth
// creature.
MasterDamageDouble = PlayerScore*_masterMultiplication;
ObscuredPrefs.SetDouble("MasterDamage", MasterDamageDouble);
}
public void OnClick()
{
// Taps do nothing while the score is drained. Robot damage still applies, and Dead clears the flag
// once the Master dies.
if (MissionStart)
{
return;
}
OnClickEnemy();
CurrentHpEnemy -= PlayerDamage * _bonusMultiplication;
Statistics.St.StClisks++;
if (!Ddbool)
{
// Taps made during fury do not count toward the next fury.
BonusDamageInt++;
}
}
public void OnClickEnemy()
{
HitAnimation.transform.position = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
if (MenuManager.AnimEnabled)
{
HitAnimation.Play();
}
if (MenuManager.SoundEnabled)
{
Sounds[1].Play();
}
}
public void BuyClampAttack()
{
ClampAttack = true;
ObscuredPrefs.SetBool("BuyClampAttack", true);
MenuManager.Mm.CheckClampAttack();
MenuManager.Mm.AdsDectivated();
}
public void Dead()
{
if (MenuManager.SoundEnabled)
{
Sounds[2].Play();
}
CurrentHpEnemy = MaxHpEnemy;
// The reward comes from the current wave's row. On wave 1 it is Money[0] = 1.
PlayerScore += Convert.ToDouble(Money[LevelInt - 1]);
if (CreatureLevelInt < 10)
{
// Only the kills at creature levels 2 and 9 add the whole current score to the total and submit
// it.
if (CreatureLevelInt == 2 || CreatureLevelInt == 9)
{
if (Statistics.St.TotalScore <= 0)
{
Statistics.St.TotalScore = 0;
}
Statistics.St.TotalScore += PlayerScore;
ObscuredPrefs.SetDouble("TotalScore", Statistics.St.TotalScore);
MenuManager.Mm.SendScore();
}
// Once a Master dies, EnemyLevel is 0 and takes this branch, so the next creature shows 1/10 and
// the Master flags are cleared.
MaxHpEnemy = Convert.ToDouble(Hp[LevelInt - 1]);
CurrentHpEnemy = MaxHpEnemy;
HpSlider.value = (float)(CurrentHpEnemy / MaxHpEnemy);
CreatureLevelInt++;
ObscuredPrefs.SetInt("EnemyLevel", CreatureLevelInt);
EnemyLevelLabel.text = string.Empty + CreatureLevelInt + "/10";
WaveLabel.text = string.Empty + LevelInt;
BossBool = false;
ObscuredPrefs.SetBool("BossEnabled", BossBool);
MissionStart = false;
ObscuredPrefs.SetBool("MissionStart", MissionStart);
}
else
{
// The kill at level 10 spawns a Master instead of creature 11.
Boss();
}
ObscuredPrefs.SetDouble("PlayerScore", PlayerScore);
ChangeEnemySprite();
Statistics.St.StKills++;
Statistics.St.RankData();
ObscuredPrefs.SetInt("totalKills", Statistics.St.StKills);
ObscuredPrefs.SetInt("totalClics", Statistics.St.StClisks);
}
public void Boss()
{
if (MenuManager.SoundEnabled)
{
Sounds[0].Play();
}
MasterDamage();
MasterInt++;
BossBool = true;
ObscuredPrefs.SetBool("BossEnabled", BossBool);
CreatureLevelInt = 0;
ObscuredPrefs.SetInt("EnemyLevel", CreatureLevelInt);
// The Master has about four times the health of a normal enemy of its wave. LevelInt goes up only
// after this line, so the next wave starts once the Master spawns.
MaxHpEnemy = Convert.ToDouble(Hp[LevelInt - 1])*4.023;
CurrentHpEnemy = MaxHpEnemy;
HpSlider.value = (float)(CurrentHpEnemy / MaxHpEnemy);
EnemyLevelLabel.text = "Master";
WaveLabel.text = string.Empty + LevelInt;
LevelInt++;
ObscuredPrefs.SetInt("EnemyWave", LevelInt);
ObscuredPrefs.SetInt("Master", MasterInt);
ObscuredPrefs.SetDouble("robotsDamage", RobotsDamage);
ObscuredPrefs.SetDouble("playerDamage", PlayerDamage);
Statistics.St.StMasterInt++;
ObscuredPrefs.SetInt("Masters", Statistics.St.StMasterInt);
}
public void ChangeEnemySprite()
{
// The integer overload excludes the upper bound, so sprite names run from Creature_0 to
// Creature_25.
var spriteEnemy = Random.Range(0, 26);
EnemySprites.spriteName = "Creature_" + spriteEnemy;
EnemySprites.MarkAsChanged();
}
}
}
