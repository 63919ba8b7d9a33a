using Xunit;

namespace Garsara.Tests {
    /// <summary>
    /// The jobs on the water, each through the example as its own process: choosing and starting a
    /// tournament, loading the level, trolling, casting to a catch per difficulty, the line break, the
    /// snag, pause and reset. The Player scene (example/PlayScenes.cs) starts the boat at x 100 moving
    /// 2 units a second; casts land beside it: strike zone up to x 170, snag zone 180-200.
    /// </summary>
    public class PlayTests {
        const string ToLevels = "wait 6; click Play; click Clear Lake; click North Cove; ";

        static string Sponsored(string level) => ToLevels + "click " + level + "; click StartSponsored; wait 3; ";

        [Fact]
        public void LocationSpotDifficultyFeeAndStart() {
            var play = new Play();
            string output = play.Run("wait 6; click Play; list; click Clear Lake; list; click Rocky Point; click North Cove; "
                + "click State; show EntryFeeText; list; click Back; click Professional; show EntryFeeText; click Back; "
                + "click Regional; show EntryFeeText; click StartTournament; wait 3; show TimeText");
            Assert.Contains("text Title: Clear Lake - <i>2 spots</i>", output);
            Assert.Contains("text Title: Big River - <i>1 spot</i>", output);
            Assert.Contains("text Title: Rocky Point (Premium)", output);
            Assert.Contains("button Rocky Point (off)", output);
            Assert.Contains("Rocky Point is not interactable", output);
            Assert.Contains("EntryFeeText: Pay $500", output);
            Assert.Contains("button StartTournament (off)", output);
            Assert.Contains("EntryFeeText: Pay $1,500", output);
            Assert.Contains("EntryFeeText: Pay $100", output);
            Assert.Contains("Score: Removing $100", output);
            Assert.Contains("Ad shown: StartTournament", output);
            Assert.Contains("Analytics: tournament.started Tournament Level=Regional", output);
            Assert.Contains("TimeText: 01:58", output);
            Assert.Contains("\"Cash\": 300.0", play.Saved("PlayerPrefs.json"));

            // A sponsored start costs no cash, only a rewarded ad, and may go above the cash.
            output = play.Run(ToLevels + "click State; click StartSponsored; wait 3");
            Assert.Contains("Ad shown: SponsoredTournament", output);
            Assert.DoesNotContain("Removing", output);
            Assert.Contains("Analytics: tournament.started Tournament Level=State", output);
            Assert.Contains("\"Cash\": 300.0", play.Saved("PlayerPrefs.json"));
        }

        [Fact]
        public void LevelLoaderBuildsTheChosenSpotThenLoadsPlayer() {
            // Slow Bend has both zones; the loader's own default (North Cove) has only the Shallows.
            string output = new Play().Run("wait 6; click Play; click Big River; click Slow Bend; click Practice; wait 3; "
                + "show Shallows Environment(Clone); show Weeds(Clone); show Channel Environment(Clone); show Rocks(Clone); show TimeText");
            Assert.Contains("Shallows Environment(Clone): ", output);
            Assert.Contains("Weeds(Clone): ", output);
            Assert.Contains("Channel Environment(Clone): ", output);
            Assert.Contains("Rocks(Clone): ", output);
            Assert.DoesNotContain("no object", output);
            Assert.Contains("Garsara.Gameplay.TrollingGameplayState)</b> state loaded", output);
        }

        [Fact]
        public void MotorButtonsSpeedTheBoatButNotInRegional() {
            string output = new Play().Run(Sponsored("Regional") + "list; click MotorSpeedTwo");
            Assert.Contains("button MotorSpeedTwo (off)", output);
            Assert.Contains("MotorSpeedTwo is not interactable", output);

            // On the drift alone the boat is at x 156 after 28 seconds (strike zone); speed two adds
            // 1.2 a second and takes it into the snag zone.
            output = new Play().Run(Sponsored("State") + "list; click MotorSpeedTwo; wait 28; click Cast; wait 1.5", 1);
            Assert.Contains("button MotorSpeedTwo\n", output.Replace("\r", ""));
            Assert.Contains("Hit Snag", output);

            // Speed three from a stop: speed two's 1.2 plus the 0.5 increment; the drift alone ends at x 125.47.
            output = new Play().Run(Sponsored("State") + "click MotorSpeedThree; wait 10; show Boat");
            Assert.Contains("Boat: (137.80, ", output);
        }

        [Fact]
        public void CastRetrieveStrikeAndCatchOnEachDifficulty() {
            // Seed 2: a 7.42 lb bass strikes during the first retrieve, the strike bar full 1.8 s after the cast.
            string regional = new Play().Run(Sponsored("Regional")
                + "click Cast; wait 6; show SpeciesText; show WeightText; click Continue; click Livewell; show LivewellEntry1; show FishCountText", 2);
            Assert.Contains("CastGameplayState)</b> state loaded", regional);
            Assert.Contains("RetrieveGameplayState)</b> state loaded", regional);
            Assert.Contains("Successful hook set on 7.42 lb Largemouth Bass", regional);
            Assert.DoesNotContain("Start Strike", regional);
            Assert.Contains("Added 7.42 pound fish", regional);
            Assert.Contains("SpeciesText: Largemouth Bass", regional);
            Assert.Contains("WeightText: 7.42 lbs", regional);
            Assert.Contains("LivewellEntry1: 7.42", regional);
            Assert.Contains("FishCountText: 1", regional);

            // State: no hook until the tap on the strike bar, then the fish lands without a fight.
            string state = new Play().Run(Sponsored("State") + "click Cast; wait 1.8; tap; wait 1; show FishCountText", 2);
            Assert.Contains("Start Strike", state);
            Assert.DoesNotContain("Successful hook set", state.Substring(0, state.IndexOf("> tap")));
            Assert.DoesNotContain("FightGameplayState", state);
            Assert.Contains("Added 7.42 pound fish", state);
            Assert.Contains("FishCountText: 1", state);

            // Professional: the tap starts a fight, and holding reels the fish to the boat.
            string pro = new Play().Run(Sponsored("Professional") + "click Cast; wait 1.8; tap; wait 0.2; show FishCountText; hold 3; wait 1; show FishCountText", 2);
            Assert.Contains("FightGameplayState)</b> state loaded", pro);
            Assert.Contains("FishCountText: 0", pro);
            Assert.Contains("Added 7.42 pound fish", pro);
            Assert.Contains("FishCountText: 1", pro);
        }

        // The line as shown must run from the rod tip to the lure, both shown after it, in the line item's width.
        static void AssertLine(string output, string width) {
            string[] lines = output.Replace("\r", "").Split('\n');
            string shown(string name) => System.Array.Find(lines, l => l.StartsWith(name + ": ")).Substring(name.Length + 2);
            Assert.Equal("drawn " + shown("RodTip") + " to " + shown("Lure") + " width " + width, shown("Line"));
        }

        [Fact]
        public void TheLineRunsFromTheRodTipToTheLureInTheChosenLinesWidth() {
            var play = new Play();
            const string cast = "click Cast; wait 0.5; show Line; show RodTip; show Lure";
            AssertLine(play.Run(Sponsored("Regional") + cast), "0.0075");
            play.Run("wait 6; click Store; click Braid Line; click Buy; click Back; click Loadout; select LineDropdown Braid Line");
            AssertLine(play.Run(Sponsored("Regional") + cast), "0.01");
        }

        [Fact]
        public void HoldingTooLongSnapsTheLine() {
            // Seed 239: an 8.93 lb bass struck far out; reeled without a let-up, the tension passes the line strength (20) before the boat.
            string output = new Play().Run(Sponsored("Professional") + "click Cast; wait 1.9; tap; wait 0.2; hold 2.7; show DialogText; wait 1; show FishCountText; click Cast", 239);
            Assert.Contains("FightGameplayState)</b> state loaded", output);
            Assert.Contains("Playing audio clip: HighWarning", output);
            Assert.Contains("DialogText: The line snapped!", output);
            Assert.DoesNotContain("pound fish", output);
            Assert.Contains("FishCountText: 0", output);
            Assert.EndsWith("CastGameplayState)</b> state loaded", output.TrimEnd());
        }

        [Fact]
        public void SnagRetiesThenTrollingResumes() {
            // After 45 seconds the boat is at x 190: the cast lands in the snag zone.
            string output = new Play().Run(ToLevels + "click Practice; wait 45; click Cast; wait 1; show DialogText; click Cast; wait 4; "
                + "click Cast; wait 2; show DialogText; click Cast", 1);
            Assert.Contains("Hit Snag", output);
            Assert.Contains("SnagGameplayState)</b> state loaded\nSet motor as False", output.Replace("\r", ""));
            Assert.Contains("DialogText: Snagged - Retying | <b>.</b>", output);
            // No cast while retying (the boat stopped); about six seconds on, trolling and casting come back.
            Assert.Contains("> click Cast\n> wait 4\n> click Cast\n> wait 2\n<b>GameController (Garsara.Gameplay.ResumeTrollingGameplayState)",
                output.Replace("\r", ""));
            Assert.Contains("DialogText: \n", output.Replace("\r", ""));
            Assert.EndsWith("CastGameplayState)</b> state loaded", output.TrimEnd());
        }

        [Fact]
        public void PauseFreezesResumeGoesOnResetTrolls() {
            // Seed 2: the catch panel is up 6 s after the cast; pausing there must not land the fish twice.
            string output = new Play().Run(Sponsored("Regional") + "click Cast; wait 6; show TimeText; click Pause Button 50; wait 5; show TimeText; "
                + "click Resume; wait 2; show TimeText; show FishCountText; click Continue; click Cast; wait 0.5; click Pause Button 50; click Reset; "
                + "wait 1; click Cast", 2);
            Assert.Contains("TimeText: 01:52\n> click Pause Button 50", output.Replace("\r", ""));
            Assert.Contains("> show TimeText\nTimeText: 01:52\n> click Resume", output.Replace("\r", ""));
            Assert.Contains("TimeText: 01:50", output);
            Assert.Contains("FishCountText: 1", output);
            Assert.Contains("ResetGameplayState)</b> state loaded", output);
            string afterReset = output.Substring(output.IndexOf("> click Reset"));
            Assert.Contains("TrollingGameplayState)</b> state loaded", afterReset);
            Assert.EndsWith("CastGameplayState)</b> state loaded", afterReset.TrimEnd());
        }
    }
}
