using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Garsara.Tests {
    public class WeighInTests {
        const string Start = "wait 6; click CloseTip; click Play; click Clear Lake; click North Cove; ";
        const string WeighIn = "Adding player data to results";

        // The output of one command: from its echo to the next echo (the command must be unique).
        static string Step(string output, string command) {
            int start = output.IndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(start >= 0, "no command " + command);
            int end = output.IndexOf("\n> ", start + 2, StringComparison.Ordinal);
            return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
        }

        // What each "show NAME" printed, in order, one entry a line of the text.
        static string[][] Shown(string output, string name) {
            return output.Split('\n').Where(l => l.StartsWith(name + ": ", StringComparison.Ordinal))
                .Select(l => l.Substring(name.Length + 2).Split(" | ")).ToArray();
        }

        static float[] Numbers(string[] texts) =>
            texts.Select(t => float.Parse(t.TrimEnd('*'), CultureInfo.InvariantCulture)).ToArray();

        static void Descending(float[] totals) {
            for (int i = 1; i < totals.Length; i++) Assert.True(totals[i - 1] >= totals[i], "unsorted at " + i);
        }

        static int Count(string output, string text) => output.Split(text).Length - 1;

        [Fact]
        public void ClockFinishLineAndSimulateLoadTheWeighIn() {
            string output = new Play().Run(Start + "click Regional; click StartTournament; wait 3; show TimeText; "
                + "wait 60; show TimeText; wait 61; show GameOverText; "
                + "click Replay; wait 3; click Simulate; show TimeText; wait 2; show ResultsTotals; "
                + "click Menu; wait 5; click Play; click Clear Lake; click North Cove; click Practice; wait 140; wait 15", 1);

            // The clock counts down from 2:01 and the weigh-in loads only when it reaches zero.
            Assert.Equal(new[] { "01:58", "00:58", "00:00" }, Shown(output, "TimeText").Select(t => t[0]));
            Assert.DoesNotContain(WeighIn, Step(output, "wait 60"));
            Assert.Contains(WeighIn, Step(output, "wait 61"));
            Assert.Contains("GameOverText: Level Complete", output);
            // Simulate: five 15 lb fish and one second left.
            Assert.Equal(5, Count(Step(output, "click Simulate"), "Added 15 pound fish"));
            Assert.Contains(WeighIn, Step(output, "wait 2"));
            Assert.Equal("75.00", Shown(output, "ResultsTotals")[0][0]);
            // Practice has no clock; the boat (2 units a second from x 100) reaches the finish line at 400.
            Assert.DoesNotContain(WeighIn, Step(output, "wait 140"));
            Assert.Contains("Triggered", Step(output, "wait 15"));
            Assert.Contains(WeighIn, Step(output, "wait 15"));
            Assert.Equal(3, Count(output, WeighIn));
        }

        [Fact]
        public void WeighInRanksPaysAndSavesStats() {
            var play = new Play();
            string output = play.Run(Start + "click Regional; click StartTournament; wait 3; click Simulate; wait 2; "
                + "show ResultsNames; show ResultsTotals; show ResultsBigFish; show ResultsWinnings; "
                + "click Menu; wait 6; click Play; click Clear Lake; click North Cove; click State; click StartTournament; "
                + "wait 3; click Simulate; wait 2; show ResultsNames; show ResultsTotals; show ResultsWinnings", 1);

            string[][] names = Shown(output, "ResultsNames"), totals = Shown(output, "ResultsTotals");
            string[][] winnings = Shown(output, "ResultsWinnings");
            string[] bigFish = Shown(output, "ResultsBigFish")[0];
            // Regional fields 20, State 30; the player's 75 lb leads a field sorted by total.
            Assert.Equal(new[] { 20, 30 }, names.Select(n => n.Length));
            Assert.Equal(new[] { 20, 30 }, totals.Select(t => t.Length));
            Assert.All(names, n => Assert.Equal("*Joe Bassman", n[0]));
            Assert.All(totals, t => Assert.Equal("75.00", t[0]));
            Descending(Numbers(totals[0]));
            Descending(Numbers(totals[1]));
            // Regional purse $100 x 20: places 1-7 take 22/18/15/13/12/5/5 %, the big fish 10 %.
            Assert.Equal("15.00*", bigFish[0]);
            Assert.Equal(1, bigFish.Count(b => b.EndsWith("*")));
            Assert.Equal("$640 | $360 | $300 | $260 | $240 | $100 | $100 | $0", string.Join(" | ", winnings[0].Take(8)));
            Assert.All(winnings[0].Skip(7), w => Assert.Equal("$0", w));
            // State purse $500 x 30.
            Assert.Equal("$4,800 | $2,700 | $2,250 | $1,950 | $1,800 | $750 | $750 | $0", string.Join(" | ", winnings[1].Take(8)));
            Assert.Contains("Score: Adding $440\n", output);
            Assert.Contains("Score: Adding $3300\n", output);

            // Cash: 400 - 100 + 640 - 500 + 4800; the stats count both wins.
            string saved = play.Saved("PlayerPrefs.json");
            Assert.Contains("\"Cash\": 5240.0", saved);
            Assert.Contains("{\\\"bestTotalWeight\\\":75.0,\\\"bestBass\\\":15.0,\\\"totalWinnings\\\":5440.0,"
                + "\\\"txStarted\\\":0,\\\"txFinished\\\":2,\\\"txCashout\\\":2,\\\"txWon\\\":2,\\\"txTop3\\\":2}", saved);
        }

        [Fact]
        public void ClassicKeepsStandingsMakesTheCutAndResetsAfterWeekThree() {
            var play = new Play();
            string week = "click Simulate; wait 2; show GameOverText; show ReplayButtonText; show ResultsNames; show ResultsTotals; show ResultsWinnings; ";
            string output = play.Run(Start + "click Classic; wait 3; " + week + "click Replay; wait 3; " + week
                + "click Replay; wait 3; " + week + "click Replay; wait 125; show GameOverText; show ReplayButtonText", 1);

            Assert.Equal(new[] { "Week 1 Standings", "Week 2 Standings", "Week 3 Standings", "Week 1 Standings" },
                Shown(output, "GameOverText").Select(t => t[0]));
            Assert.Equal(new[] { "Next Round", "Next Round", "New Classic", "New Classic" },
                Shown(output, "ReplayButtonText").Select(t => t[0]));
            // The cut: top 50 after week 1, top 20 after week 2; a classic's first week with no fish misses it.
            int cut = output.IndexOf("Alert: You've made the cut!"), money = output.IndexOf("Alert: In the money!");
            int dropped = output.IndexOf("Alert: Disqualified!");
            Assert.True(cut > 0 && money > cut && dropped > money, "alerts out of order");
            Assert.Equal(2, Count(output, "Generating new Classic results"));

            // A field of 100; the player's weights add up week by week; the top 49, then the top 19,
            // fish again while the rest keep their standings.
            float[][] totals = Shown(output, "ResultsTotals").Select(Numbers).ToArray();
            Assert.All(totals, t => Assert.Equal(100, t.Length));
            Assert.All(Shown(output, "ResultsNames"), n => Assert.Equal("*Joe Bassman", n[0]));
            Assert.Equal(new[] { 75f, 150f, 225f }, totals.Select(t => t[0]));
            Array.ForEach(totals, Descending);
            Assert.True(totals[1][1] > totals[0][1] && totals[2][1] > totals[1][1], "computer anglers' totals do not add up");
            Assert.Equal(totals[0].Skip(50), totals[1].Skip(50));
            Assert.Equal(totals[1].Skip(20), totals[2].Skip(20));

            // Only the final week pays: purse $2500 x 100, 16 % to the winner, 4 % for the big fish.
            string[][] winnings = Shown(output, "ResultsWinnings");
            Assert.All(winnings[0].Concat(winnings[1]), w => Assert.Equal("$0", w));
            Assert.Equal("$50,000 | $25,000 | $21,250", string.Join(" | ", winnings[2].Take(3)));
            Assert.Equal("$5,000", winnings[2][19]);
            Assert.All(winnings[2].Skip(20), w => Assert.Equal("$0", w));
            Assert.Equal(2, Count(output, "Score: Adding $"));

            // The standings are gone after the final week and after the failed cut; cash 400 - 2500 + 50000 - 2500.
            string saved = play.Saved("PlayerPrefs.json");
            Assert.DoesNotContain("\"ClWk\"", saved);
            Assert.DoesNotContain("\"CR0\"", saved);
            Assert.Contains("\"Cash\": 45400.0", saved);
            Assert.Contains("\\\"totalWinnings\\\":50000.0", saved);
        }
    }
}
