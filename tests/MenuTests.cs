/*
 * Scripts the game with wait, click, show, type, event and list commands, then checks the printed
 * output and the files left in the data folder. Several tests run one Play twice, so the second
 * run starts from the PlayerPrefs.json the first run saved, and they check what survives a
 * restart. The Tournament script enters a tournament from the menu, and adding Simulate carries it
 * on to a weigh-in. The last test builds an Instructions object by hand and steps Host.Frame
 * itself.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Garsara.Tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Garsara.Tests {
    public class MenuTests {
        /// <summary>
        /// Shared by three tests, which add more commands after it, joined with '; '.
        /// </summary>
        const string Tournament = "click Play; click Clear Lake; click North Cove; click Regional; click StartTournament; wait 3";

        [Fact]
        public void BootReachesTheMenu() {
            var play = new Play();
            // Every script here begins with wait 6; this test shows that is enough for boot to
            // reach the menu with its texts filled in.
            string output = play.Run("wait 6; show CashText; show VersionText; show GameTitleText");
            Assert.Contains("Bass Tournament v1.0 loaded on LinuxPlayer", output);
            Assert.Contains("CashText: $400", output);
            Assert.Contains("VersionText: Standard Edition | v 1.0", output);
            Assert.Contains("GameTitleText: Bass Tournament", output);
            Assert.Contains("No purchases found, using default", output);
        }

        [Fact]
        public void SoundTogglesAreKeptAcrossARestart() {
            var play = new Play();
            string first = play.Run("wait 6; click Settings; show EnvSounds; click EnvSounds; click GameSounds; show EnvSounds; show GameSounds");
            Assert.Contains("EnvSounds: Sounds: On", first);
            Assert.Contains("EnvSounds: Sounds: Off", first);
            Assert.Contains("GameSounds: Effects: Off", first);
            // EnvSounds sets music and GameSounds sets sfx. This save follows the first click, so
            // sfx is still true, while the file holds both off.
            Assert.Contains("Saving sound settings: {\"music\":false,\"sfx\":true}", first);
            // The settings are a JSON string kept as one PlayerPrefs string, so their quotes are
            // escaped once more inside the file.
            Assert.Contains("\"SoundSettings\": \"{\\\"music\\\":false,\\\"sfx\\\":false}\"", play.Saved("PlayerPrefs.json"));

            // Restart: both kept, and the menu click (an environmental sound) stays muted.
            string second = play.Run("wait 6; click Settings; show EnvSounds; show GameSounds; click GameSounds; show GameSounds");
            Assert.Contains("EnvSounds: Sounds: Off", second);
            Assert.Contains("GameSounds: Effects: Off", second);
            Assert.Contains("GameSounds: Effects: On", second);
            Assert.DoesNotContain("Playing audio clip", second);
        }

        [Fact]
        public void GraphicsQualityStepsWrapsAndIsSaved() {
            var play = new Play();
            string first = play.Run("wait 6; click Settings; show Graphics; click Graphics; show Graphics");
            Assert.Contains("Graphics: Graphics: Low", first);
            Assert.Contains("Graphics: Graphics: Medium", first);
            Assert.Contains("\"QualityLevel\": 1", play.Saved("PlayerPrefs.json"));

            // From the saved 1, two clicks set 2 and then wrap to 0, so 2 is the top level and 0
            // is Low.
            string second = play.Run("wait 6; click Settings; show Graphics; click Graphics; click Graphics; show Graphics");
            Assert.Contains("Graphics: Graphics: Medium", second);
            Assert.Contains("Quality set to 2", second);
            Assert.Contains("Quality set to 0", second);
            Assert.EndsWith("Graphics: Graphics: Low", second.TrimEnd());
        }

        [Fact]
        public void DevModeShowsConsoleFpsAndSavesTheLog() {
            var play = new Play();
            string first = play.Run("wait 6; click Settings; click DevMode; show DevMode; click EnvSounds; click ToggleConsole; click GameSounds; list; click SaveLog");
            Assert.Contains("DevMode: Dev Mode: On", first);
            // The counter's value varies, so only its format is checked: digits with one decimal.
            Assert.Matches(@"text FPSText: \d+\.\d", first);
            Assert.Contains("text ConsoleEntry(Clone): > Music set to False", first);   // logged before it opened
            Assert.Contains("text ConsoleEntry(Clone): > SFX set to False", first);     // logged while open
            Assert.Contains("Data saved to " + play.Data + "/sumConsoleLog.txt", first);
            Assert.Contains("> Music set to False\n", play.Saved("sumConsoleLog.txt"));

            // Restart: dev mode is kept (the counter is up at boot); toggling it off removes the console.
            string[] second = play.Run("wait 6; list; click Settings; click DevMode; list").Split("> click DevMode");
            Assert.Contains("text FPSText:", second[0]);
            Assert.Contains("DevMode set to False", second[1]);
            Assert.DoesNotContain("FPSText", second[1]);
            Assert.DoesNotContain("ToggleConsole", second[1]);
        }

        [Fact]
        public void ProfileInitialsAreSavedAndAnEmptyEntryKeepsThem() {
            var play = new Play();
            string first = play.Run("wait 6; click Profile; show ProfilePlaceholder; type ProfileInput ABC; click UpdateProfile");
            Assert.Contains("ProfilePlaceholder: Joe Bassman", first);
            Assert.Contains("Saving user settings: initials=ABC", first);

            // Restart: the new initials show; updating with the input left empty keeps them.
            string second = play.Run("wait 6; click Profile; show ProfilePlaceholder; click UpdateProfile; click Back; click Profile; show ProfilePlaceholder");
            // The initials show once before the empty update and once after leaving and reopening
            // the profile screen.
            Assert.Equal(2, Regex.Matches(second, "ProfilePlaceholder: ABC").Count);
            Assert.DoesNotContain("Saving user settings", second);
            Assert.Contains("\"UserInitials\": \"ABC\"", play.Saved("PlayerPrefs.json"));
        }

        [Fact]
        public void StatsShowTheSavedPlayerStats() {
            var play = new Play();
            // This run's output is not checked; it only plays and simulates one tournament, so
            // that there are stats to save.
            play.Run("wait 6; " + Tournament + "; click Simulate; wait 3");
            string output = play.Run("wait 6; click Stats; list");
            // One tournament, won and cashed, so each count is 1 and each percentage is 100%; $640
            // is the same win the cash test sees.
            foreach (string line in new[] { "WeighInsStat: 1", "WinsStat: 1", "WinPctStat: 100%", "CashOutsStat: 1",
                "CashPctStat: 100%", "WinningsStat: $640", "BestWeightStat: 75 lbs", "BigFishStat: 15.00 lbs" })
                Assert.Contains("text " + line, output);
        }

        [Fact]
        public void TipsShowOnceAndQueue() {
            var play = new Play();
            // Boot asks for tips 0 and 1: 0 shows, 1 waits; tip 0 asked again while 1 shows waits too, then is skipped as read.
            string first = play.Run("wait 6; show InstructionsText; click CloseTip; show InstructionsText; event Instruction_0; show InstructionsText; click CloseTip; wait 1; show InstructionsText");
            Assert.Contains("Added instruction #1 to queue", first);
            Assert.Contains("Added instruction #0 to queue", first);
            Assert.Equal(new[] { "Tip 0", "Tip 1", "Tip 1", null }, Shown(first, "InstructionsText"));
            // Read tips 0 and 1 are stored as '0' and unread ones as '1', which is why tip 3 still
            // shows after the restart.
            Assert.Contains("\"InstructionKeys\": \"00111", play.Saved("PlayerPrefs.json"));

            // Restart: both read tips stay hidden; an unread one still shows.
            string second = play.Run("wait 6; show InstructionsText; event Instruction_3; show InstructionsText");
            Assert.Equal(new[] { null, "Tip 3" }, Shown(second, "InstructionsText"));
        }

        [Fact]
        public void LoadTimerRunsFromTheMenuToThePlayerScene() {
            string output = new Play().Run("wait 6; " + Tournament);
            // Only output after the StartTournament click is searched, so the timer line must come
            // from leaving the menu.
            string after = output.Substring(output.IndexOf("> click StartTournament"));
            var timer = Regex.Match(after, @"Load timer complete LevelLoadTime : (\d+\.\d{3}) seconds");
            Assert.True(timer.Success, "no load timer line after leaving the menu");
            Assert.InRange(float.Parse(timer.Groups[1].Value, CultureInfo.InvariantCulture), 0.01f, 1f);
            Assert.Contains("Analytics: LevelLoadTime LoadTime=", after);
        }

        [Fact]
        public void CashCountsUpAfterTheWeighIn() {
            var play = new Play();
            // CashText is shown after wait 1, while it is still counting, and again four waits
            // later, once it has reached the total.
            string output = play.Run("wait 6; " + Tournament + "; click Simulate; wait 3; click Menu; wait 1; show CashText; wait 4; show CashText");
            // Cash starts at $400 and the entry costs $100, leaving $300; the $640 win brings it
            // to $940.
            Assert.Contains("Score: Removing $100", output);
            // Strips the dollar sign and thousands separators before parsing, so '$1,000' becomes
            // 1000.
            var shown = Shown(output, "CashText").Select(s => int.Parse(s.TrimStart('$').Replace(",", ""))).ToArray();
            Assert.InRange(shown[0], 301, 939);   // counting from $300 (or later) toward $940
            Assert.Equal(940, shown[1]);
            Assert.Contains("\"Cash\": 940.0", play.Saved("PlayerPrefs.json"));
        }

        [Fact]
        public void AnInvalidTipEventIsLoggedAndTipsGoOn() {
            Play.Fresh();
            string log = "";
            // Logs are kept as 'Type: message', so errors carry an 'Error: ' prefix.
            Application.logMessageReceived += (message, trace, type) => log += type + ": " + message + "\n";
            var go = new GameObject("Instructions");
            // Kept inactive until the tip list, popup and text field are set, then activated.
            go.SetActive(false);
            var tips = go.AddComponent<Instructions>();
            tips.instructions = new[] { new InstructionObject { text = "Tip 0" } };
            tips.popup = new GameObject("InstructionsPopup");
            tips.popup.transform.SetParent(go.transform);
            var field = new GameObject("InstructionsText").AddComponent<TextMeshProUGUI>();
            field.transform.SetParent(tips.popup.transform);
            go.SetActive(true);
            Host.Frame();

            // An event with no number after the underscore should log 'Invalid Instruction event';
            // index 5, past the single tip, should log 'out of range'.
            tips.InstructionListener("Instruction_x");
            for (int i = 0; i < 3; i++) Host.Frame();
            tips.InstructionListener("Instruction_5");   // no such tip
            for (int i = 0; i < 3; i++) Host.Frame();
            tips.InstructionListener("Instruction_0");
            Host.Frame();
            Assert.Contains("Error: Invalid Instruction event", log);
            Assert.Contains("Error: Instruction key out of range", log);
            Assert.DoesNotContain("Exception", log);
            Assert.Equal("Tip 0", field.text);
        }

        // The texts `show NAME` printed, in order (null for "no object NAME").
        static string[] Shown(string output, string name) =>
            Regex.Matches(output, "^(?:" + name + ": (.*)|no object " + name + ")$", RegexOptions.Multiline)
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : null).ToArray();
    }
}
