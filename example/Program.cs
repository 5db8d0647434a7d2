/*
 * Reads console lines until input ends or a line is "quit", turns each into a command on one
 * Scene, and prints the scene's screen after every line. A command is a single word, or a word
 * followed by a positive number, and each known command calls one Scene method or shows one
 * script's output.
 */
using System;
using System.Globalization;
using Example;

const string Commands = "Commands: tap [N], hold S, wait S, stats, store, ad, buy, interstitial, achievements, leaderboard, quit";
var scene = new Scene();
Console.WriteLine(Commands);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    // A command that takes a number is matched as "name S", the number in amount.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var amount = 1.0;
    // The conditional applies to the whole || expression, because && binds tighter than || and
    // both bind tighter than ?:. So "tap 3" gives "tap S" with amount 3, and "stats" gives
    // "stats". "tap -1", "tap x" and three-word lines give the empty string and fall to default.
    var command = words.Length == 1 || words.Length == 2 &&
        double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amount) && amount > 0
        ? words[0] + (words.Length == 2 ? " S" : string.Empty)
        : string.Empty;
    switch (command)
    {
        case "tap":
        // "tap 2.5" fails the whole-number guard and is not matched here, so it reaches default
        // like any other unknown command.
        case "tap S" when amount % 1 == 0:
            for (var i = 0; i < amount; i++)
            {
                scene.Tap();
            }
            break;
        case "hold S":
            scene.Hold(amount);
            break;
        case "wait S":
            scene.Wait(amount);
            break;
        case "stats":
            // View fills the labels read below, so their text is only current after this call.
            scene.Statistics.View();
            foreach (var label in new[]
                     {
                         scene.Statistics.ClicksLabel, scene.Statistics.KillsLabel, scene.Statistics.ScoresLabel,
                         scene.Statistics.MasterLabel, scene.Statistics.PlayerDamageLabel,
                         scene.Statistics.RobotsDamageLabel, scene.Statistics.RangLabel
                     })
            {
                Console.WriteLine(label.text);
            }
            Console.WriteLine("Badge: " + scene.Statistics.BadgeSprite.spriteName);
            break;
        case "store":
            // This only opens the window, so "ad" and "buy" act only after "store" has been
            // entered.
            scene.Menu.AdsWindow.SetActive(true);
            break;
        case "ad":
            scene.PressAd();
            break;
        case "buy":
            scene.PressBuy();
            break;
        case "interstitial":
            scene.AdMob.ShowInterstitial();
            break;
        case "achievements":
            scene.GoogleService.ShowAchievement();
            break;
        case "leaderboard":
            scene.GoogleService.ShowLeader();
            break;
        default:
            Console.WriteLine(Commands);
            break;
    }
    // The screen is printed after every line, even an unknown one, since each command ends up
    // here.
    Console.WriteLine(scene.Screen());
}
