/*
 * Sets up Google Play Games with saved games enabled and makes it the active Social platform at
 * start. The achievement and leaderboard requests open their screens only for a signed-in user.
 * Otherwise they start sign-in, and because the callback ignores the result, the user has to make
 * the request again.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;
namespace Assets._Scripts
{
public class GoogleService : MonoBehaviour
{
private GameCenter gameCenter;
public static GoogleService GoPlSer;
/// <summary>
/// Ignores the sign-in result.
/// </summary>
private static System.Action<bool> SignInCallback = (bool succes) => {
return; };
public void Awake()
{
GoPlSer = this;
}
public void Start()
{
ServiceInitialize();
}
public void ServiceInitialize()
{
PlayGamesClientConfiguration config = new
PlayGamesClientConfiguration.Builder().EnableSavedGames().Build ();
PlayGamesPlatform.InitializeInstance (config);
PlayGamesPlatform.DebugLogEnabled = true;
PlayGamesPlatform.Activate ();
}
public void ShowAchievement()
{
if (Social.localUser.authenticated)
{
Social.ShowAchievementsUI();
}
else
{
SighIn();
}
}
public void ShowLeader()
{
if (Social.localUser.authenticated)
{
Social.ShowLeaderboardUI();
}
else
{
SighIn();
}
}
public void SighIn()
{
Social.localUser.Authenticate(SignInCallback);
}
}
}
