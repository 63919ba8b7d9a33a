/*
 * Tests the store, loadout, premium editions, ads, leaderboards and data reset by driving the
 * example with scripted clicks. Most runs use a separate process through Play.Run. Runs that need
 * a purchase approved call the example's entry point inside this process, because the fake store's
 * approval only reaches code in the same process. With seeds one save file before the first run,
 * so the game starts from a chosen cash amount, edition or purchase list. Later runs reuse the
 * same data folder to check the save files and what a restart reads back. The checks match console
 * log lines and the JSON contents of the saves.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Garsara.Scores;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Garsara.Tests {
    public class StoreTests {
        /// <summary>
        /// These are the item ids a fresh save owns, in saved order. Tests append purchased ids
        /// after them to match the purchasedItems array in shopitems.save.
        /// </summary>
        const string Defaults = "\"starter-rod\",\"starter-reel\",\"mono-line\",\"crankbait\",\"jon-boat\",\"12v-trolling-motor\",\"9.9-hp-outboard\"";
        /// <summary>
        /// Ends with "click " so the caller appends the name of the start button to press.
        /// </summary>
        const string ToStart = "click Play; click Clear Lake; click North Cove; click Regional; click ";

        // A fresh data folder holding one saved file, as an earlier run would have left it.
        static Play With(string file, string text) {
            var play = new Play();
            // Play.Data is only a path, so the folder must be created before the file is written.
            Directory.CreateDirectory(play.Data);
            File.WriteAllText(Path.Combine(play.Data, file), text);
            return play;
        }

        // Runs the example's entry point inside this process, so that the test's own
        // FakeStore.ApproveNextPurchase() reaches the store. The static GameData and ScoreData
        // are brought in line with the folder first (another test may have changed them).
        static string InProcess(string data, string script) {
            // Console input, console output and the current culture are saved here and restored in
            // the finally block, because the entry point runs in this process and changes them.
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            CultureInfo culture = CultureInfo.CurrentCulture;
            var writer = new StringWriter();
            try {
                // The host is reset before the data path is set, because a reset restores the
                // default path.
                Host.Reset();
                Application.persistentDataPath = data;
                // The saved edition is read from this folder's PlayerPrefs, and the saved scores
                // are loaded, before the game starts.
                GameData.instance.ActivatePremium((Editions)PlayerPrefs.GetInt("Edition"));
                ScoreData.instance.Load();
                Console.SetIn(new StringReader(script.Replace("; ", "\n")));
                Console.SetOut(writer);
                // Uses the same arguments as a separate-process run, with the seed fixed at 1. The
                // boxed return value is the exit code.
                object code = Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new[] { "--data", data, "--seed", "1" } });
                Assert.Equal(0, code);
            } finally {
                Console.SetIn(input);
                Console.SetOut(output);
                CultureInfo.CurrentCulture = culture;
                // Resetting again means the next test does not inherit this run's objects.
                Host.Reset();
            }
            string text = writer.ToString();
            // The log is only checked after the console has been restored.
            Assert.DoesNotContain("Exception", text);
            return text;
        }

        // Job: store buy.
        [Fact]
        public void BuyingTakesTheCashMarksTheItemAndAHullBringsItsMotors() {
            // The cash is exactly the Bass Boat's price, so it drops to $0 and the $200 reel can
            // no longer be bought.
            var play = With("PlayerPrefs.json", "{\"Cash\": 3000.0}");
            string output = play.Run("wait 6; click Store; click Bass Boat; show ItemPrice; click Buy; wait 4; show CashText; "
                + "show ItemPrice; show Bass Boat; click Speed Reel; show ItemPrice; click Buy");
            Assert.Contains("ItemPrice: Buy: $3,000.00", output);
            Assert.Contains("Score: Removing $3000", output);
            Assert.Contains("Alert: Item purchased: Thanks for shopping. Enjoy your new Bass Boat!", output);
            Assert.Contains("CashText: $0", output);
            Assert.Contains("ItemPrice: Purchased", output);
            Assert.Contains("Bass Boat: Bass Boat - Purchased", output);
            // Cash short: the price shows, the button is off.
            Assert.Contains("ItemPrice: Buy: $200.00", output);
            Assert.Contains("Buy is not interactable", output);
            Assert.Contains("\"Cash\": 0.0", play.Saved("PlayerPrefs.json"));
            // Restart with no cash: the cash has not changed, and the text still shows it.
            Assert.Contains("CashText: $0", play.Run("wait 6; show CashText"));
            string items = play.Saved("shopitems.save");
            // Buying the hull also adds its two motors, saved after the hull itself.
            Assert.Contains(Defaults + ",\"bass-boat\",\"150-hp-outboard\",\"24v-trolling-motor\"]", items);
            Assert.DoesNotContain("speed-reel", items);
        }

        // Job: loadout dropdowns.
        [Fact]
        public void AHullChangeResetsAndFiltersTheMotorsAndTheLoadoutIsRestored() {
            // The bass boat and its motors are already owned here, so the first run still shows
            // the default motors as active.
            var play = With("shopitems.save", "{\"purchasedItems\":[" + Defaults + ",\"bass-boat\",\"150-hp-outboard\",\"24v-trolling-motor\"]}");
            string before = play.Run("wait 6; click Loadout; list");
            Assert.Contains("dropdown TrollDropdown = 12V Trolling Motor [12V Trolling Motor]", before);
            Assert.Contains("dropdown OutboardDropdown = 9.9 hp Outboard [9.9 hp Outboard]", before);
            // Choosing the Bass Boat changes the troll and outboard selections to that hull's
            // motors and saves them in loadout.save.
            string output = play.Run("wait 6; click Loadout; select HullDropdown Bass Boat; wait 1; list");
            Assert.Contains("Getting list of Tournament class outboards", output);
            Assert.Contains("dropdown TrollDropdown = 24V Trolling Motor [24V Trolling Motor]", output);
            Assert.Contains("dropdown OutboardDropdown = 150 hp Outboard [150 hp Outboard]", output);
            Assert.Contains("\"activeBoat\":\"bass-boat\",\"activeTrollingMotor\":\"24v-trolling-motor\",\"activeOutboard\":\"150-hp-outboard\"",
                play.Saved("loadout.save"));
            // The third run reads loadout.save back and restores all three selections.
            string again = play.Run("wait 6; click Loadout; wait 1; list");
            Assert.Contains("Loadout loaded", again);
            Assert.Contains("dropdown HullDropdown = Bass Boat [Jon Boat | Bass Boat]", again);
            Assert.Contains("dropdown TrollDropdown = 24V Trolling Motor [24V Trolling Motor]", again);
            Assert.Contains("dropdown OutboardDropdown = 150 hp Outboard [150 hp Outboard]", again);
        }

        // Job: premium editions. Unpaid through the example process; paid only in this process.
        [Fact]
        public void AnEditionIsActivatedOnlyWhenPaidThenAddsCashAndIsKept() {
            var play = With("PlayerPrefs.json", "{\"Cash\": 1000.0}");
            const string buy = "wait 6; click Editions; click BuyAdFree; wait 4; show CashText; click Back; show VersionText";
            // A separate-process purchase is never approved, so it fails: the cash stays $1,000
            // and no Edition key is saved.
            string unpaid = play.Run(buy);
            Assert.Contains("Alert: Purchasing Error: ", unpaid);
            Assert.DoesNotContain("Premium edition activated", unpaid);
            Assert.Contains("CashText: $1,000", unpaid);
            Assert.Contains("VersionText: Standard Edition | v 1.0", unpaid);
            Assert.DoesNotContain("Edition", play.Saved("PlayerPrefs.json"));

            // The approval must be set before the in-process run, because it applies to the next
            // purchase only.
            FakeStore.ApproveNextPurchase();
            string paid = InProcess(play.Data, buy);
            Assert.Contains("Purchasing item adfree", paid);
            Assert.Contains("Premium edition activated: Sponsored", paid);
            // The edition adds $5,000, which takes the $1,000 up to $6,000.
            Assert.Contains("Score: Adding $5000", paid);
            Assert.Contains("Alert: You Rock!: Thanks for buying the Sponsored Edition!", paid);
            Assert.Contains("CashText: $6,000", paid);
            Assert.Contains("VersionText: Sponsored Edition | v 1.0", paid);

            // The edition persists across restarts: BuyAdFree is now off, while BuyUnlocked is
            // still on.
            string again = play.Run("wait 6; show VersionText; show CashText; click Editions; list");
            Assert.Contains("VersionText: Sponsored Edition | v 1.0", again);
            Assert.Contains("CashText: $6,000", again);
            Assert.Contains("button BuyAdFree (off)", again);
            Assert.Contains("button BuyUnlocked\n", again.Replace("\r", ""));
        }

        // Job: ads. The ad-free run starts from a saved Sponsored edition.
        [Fact]
        public void TournamentStartsShowTheirAdsUnlessAdFree() {
            var play = new Play();
            string paid = play.Run("wait 6; " + ToStart + "StartTournament");
            Assert.Contains("Ad shown: StartTournament", paid);
            Assert.DoesNotContain("Ad shown: SponsoredTournament", paid);
            string sponsored = play.Run("wait 6; " + ToStart + "StartSponsored");
            Assert.Contains("Ad shown: SponsoredTournament", sponsored);
            Assert.Contains("Ad completed successfully", sponsored);
            Assert.DoesNotContain("Ad shown: StartTournament", sponsored);

            var adFree = With("PlayerPrefs.json", "{\"Edition\": 2}");
            // Neither the paid start nor the sponsored start shows an ad in the ad-free edition.
            foreach (string start in new[] { "StartTournament", "StartSponsored" }) {
                string output = adFree.Run("wait 6; " + ToStart + start + "; wait 3");
                Assert.Contains("Analytics: tournament.started", output);
                Assert.DoesNotContain("Ad shown", output);
            }
        }

        // Job: leaderboards and achievements.
        [Fact]
        public void OptingInSignsInShowsTheBoardsAndAWeighInReportsScores() {
            var play = new Play();
            string output = play.Run("wait 6; click Trophies; click Settings; click Leaderboards; show Leaderboards; click Back; "
                + "click Trophies; click RegionalTotalWeightBoard; "
                + ToStart + "StartTournament; wait 3; click Simulate; wait 3; click Menu; wait 6; "
                + "click Trophies; click RegionalTotalWeightBoard; click RegionalBigFishBoard");
            // Trophies stays off until Leaderboards is turned on in Settings.
            Assert.Contains("Trophies is not interactable", output);
            Assert.Contains("Toggle Leaderboards: True", output);
            Assert.Contains("Local user authentication finished.", output);
            Assert.Contains("Leaderboards: Leaderboards: On", output);
            Assert.Contains("Achievements UI: Winner0 0%", output);
            Assert.Contains("Leaderboard UI: TW_0 best none", output);
            // The weigh-in: 75 lb with a 15 lb big fish, a Regional win.
            Assert.Contains("Request to report score to leaderboard with GID= TW_0 finished successfully.", output);
            Assert.Contains("Request to report progress of achievement with GID= Weigh60 finished successfully.", output);
            // One win out of 25 is 4% of Win25, and one win out of 50 is 2% of Win50.
            Assert.Contains("Achievements UI: Winner0 100%, Winner1 0%, Winner2 0%, BigFish10 100%, BigFish15 100%, BigFish20 0%, "
                + "BigFishRecord 0%, Only4 0%, Only3 0%, Weigh40 100%, Weigh50 100%, Weigh60 100%, Win25 4%, Win25Pro 0%, Win50 2%", output);
            // Scores are reported in hundredths of a pound: 75 lb gives 7500 and the 15 lb big
            // fish gives 1500.
            Assert.Contains("Leaderboard UI: TW_0 best 7500", output);
            Assert.Contains("Leaderboard UI: BF_0 best 1500", output);

            // A State weigh-in goes to the State boards, and their own buttons show them.
            output = play.Run("wait 6; click Play; click Clear Lake; click North Cove; click State; click StartSponsored; wait 3; "
                + "click Simulate; wait 3; click Menu; wait 6; click StateTotalWeightBoard; click StateBigFishBoard");
            Assert.Contains("Leaderboard UI: TW_1 best 7500", output);
            Assert.Contains("Leaderboard UI: BF_1 best 1500", output);
            // The opt-in is saved, so the later restart signs in as soon as Trophies is clicked.
            Assert.Contains("\"Leaderboards\": 1", play.Saved("PlayerPrefs.json"));

            string again = play.Run("wait 6; click Trophies");
            Assert.Contains("Begin user authentication", again);
            Assert.Contains("Achievements UI: ", again);
        }

        // Job: reset data. Needs a paid edition, so the run before the reset is in this process.
        [Fact]
        public void ResetDataWipesTheSavesButKeepsTheEdition() {
            var play = new Play();
            Directory.CreateDirectory(play.Data);
            // This in-process run buys the Traveler edition, which is why the approval is set
            // before it.
            FakeStore.ApproveNextPurchase();
            string output = InProcess(play.Data, "wait 6; click Editions; click BuyTraveler; wait 1; click Back; click Store; "
                + "click Pro Rod; click Buy; click Back; click Loadout; select RodDropdown Pro Rod; click Back; click Settings; click ResetData; show CashText");
            Assert.Contains("Premium edition activated: Traveler", output);
            Assert.Contains("Score: Removing $150", output);
            Assert.Contains("Saved loadout", output);
            Assert.DoesNotContain("> show CashText", output);   // the game quit
            Assert.False(File.Exists(Path.Combine(play.Data, "shopitems.save")));
            Assert.False(File.Exists(Path.Combine(play.Data, "loadout.save")));
            // Spaces and line breaks are removed so that only the saved keys are compared: after
            // the reset, only the edition is left.
            Assert.Equal("{\"Edition\":1}", play.Saved("PlayerPrefs.json").Replace(" ", "").Replace("\n", "").Replace("\r", ""));

            string again = play.Run("wait 6; show CashText; show VersionText; click Store; show Pro Rod; click Back; click Loadout; show RodDropdown");
            Assert.Contains("No purchases found, using default", again);
            // After the reset the edition is still applied, while the purchases and loadout fall
            // back to their defaults.
            Assert.Contains("CashText: $2,400", again);
            Assert.Contains("VersionText: Traveler Edition | v 1.0", again);
            Assert.Contains("Pro Rod: Pro Rod - $150.00", again);
            Assert.Contains("RodDropdown: Starter Rod", again);
        }
    }
}
