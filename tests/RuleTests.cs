/*
 * Tests the game's rule classes inside the test process instead of through the example process:
 * the livewell's limit of five, entry fees by difficulty and mode, tournament payouts, the
 * circular pool, state changes that are requested while a state is entering or exiting, and the
 * singleton's keep-first rule. Each test that builds game objects first calls Play.Fresh, so it
 * starts with a reset engine host and saves into a new temporary folder. The state-machine test
 * records Enter and Exit calls from its nested states into one static list. That shared list is
 * safe to use because test parallelization is turned off for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Garsara.Audio;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Scores;
using Garsara.WeighIn;
using UnityEngine;
using Xunit;

namespace Garsara.Tests {
    public class RuleTests {
        /// <summary>
        /// The list is static because the nested state components have no reference to the test
        /// instance. Each check clears it before the calls it inspects.
        /// </summary>
        static readonly List<string> events = new List<string>();

        /// <summary>
        /// Finds the method by name among non-public instance methods only, so a public method with
        /// that name would not be found. An exception thrown by the invoked method arrives wrapped
        /// in a TargetInvocationException.
        /// </summary>
        static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        [Fact]
        public void LivewellKeepsFiveDroppingTheLightestHeld() {
            Play.Fresh();
            new GameObject("GameController") { tag = "GameController" }.AddComponent<ScoresController>();
            var score = ScoreData.instance;
            // ScoreData.instance is static and may still hold fish from an earlier test or from a
            // loaded save, so the livewell is emptied first.
            score.ClearLivewell();
            foreach (float w in new[] { 4f, 2f, 6f }) score.AddFish(w);
            Assert.Equal(3, score.FishCount);
            Assert.Equal(12f, score.TotalWeight);

            foreach (float w in new[] { 3f, 5f, 7f }) score.AddFish(w);   // the sixth fish pushes out the 2
            // After 3 and 5 the livewell is [4, 2, 6, 3, 5]. Adding 7 removes the 2 and keeps the
            // others in order, with 7 at the end: 4+6+3+5+7 = 25.
            Assert.Equal(new[] { 4f, 6f, 3f, 5f, 7f }, score.livewell);
            Assert.Equal(25f, score.TotalWeight);
            Assert.Equal(5, score.FishCount);

            score.AddFish(1f);   // a lighter fish still takes the place of the lightest held (the 3)
            Assert.Equal(new[] { 4f, 6f, 5f, 7f, 1f }, score.livewell);
            // The 3 is replaced by the 1: 25 - 3 + 1 = 23.
            Assert.Equal(23f, score.TotalWeight);
            Assert.Equal(1f, score.GetSmallestFish());
            Assert.Equal(7f, score.GetLargestFish());

            score.ClearLivewell();
            Assert.Empty(score.livewell);
            Assert.Equal(0, score.FishCount);
            Assert.Equal(0f, score.TotalWeight);
        }

        [Fact]
        public void EntryFeesFollowDifficultyAndMode() {
            var data = TournamentData.instance;
            // The fee depends on the mode, so Tournament mode is set before the loop reads the fee
            // for each difficulty.
            data.Mode = GameMode.Tournament;
            var fees = new List<float>();
            foreach (var level in new[] { Difficulty.Regional, Difficulty.State, Difficulty.Professional }) {
                data.Difficulty = level;
                fees.Add(data.EntryFee);
                // The EntryFee property, read at the current difficulty, must agree with
                // GetEntryFee for that same difficulty.
                Assert.Equal(data.EntryFee, data.GetEntryFee(level));
            }
            Assert.Equal(new[] { 100f, 500f, 1500f }, fees);
            // A classic costs 2500 whatever the difficulty.
            data.Mode = GameMode.Classic;
            Assert.Equal(2500f, data.EntryFee);
            data.Difficulty = Difficulty.Regional;
            Assert.Equal(2500f, data.EntryFee);
            Assert.Equal(2500f, data.GetClassicEntryFee());
            // TournamentData.instance is shared, so the mode is set back to Tournament for any
            // test that reads its fee later.
            data.Mode = GameMode.Tournament;
        }

        [Fact]
        public void PayoutsGoByPlaceAndEveryTiedBigFishIsPaid() {
            Play.Fresh();
            var audio = new GameObject("Audio").AddComponent<AudioController>();
            typeof(AudioController).GetField("clips", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(audio, new SimpleAudioClip[0]);
            var mgr = new GameObject("ResultsDataMgr").AddComponent<ResultsDataMgr>();
            TournamentData.instance.Mode = GameMode.Tournament;
            TournamentData.instance.Difficulty = Difficulty.Regional;
            var score = ScoreData.instance;
            var stats = score.Stats;
            // Cash and stats live on the shared ScoreData and persist between tests, so their
            // values are captured here and the checks below compare differences.
            float cash = score.MyCash, won = stats.totalWinnings;
            int finished = stats.txFinished, wins = stats.txWon, top3 = stats.txTop3, cashouts = stats.txCashout;

            // The player first (as the game adds it), tied on total with B and on big fish with A.
            var player = new TournamentResult("*P", 3, 20f, 6f, true);
            var a = new TournamentResult("A", 5, 30f, 6f);
            var b = new TournamentResult("B", 4, 20f, 5f);
            var c = new TournamentResult("C", 5, 25f, 4f);
            var rest = new[] { new TournamentResult("D", 3, 10f, 3f), new TournamentResult("E", 2, 8f, 2f),
                new TournamentResult("F", 2, 6f, 1f), new TournamentResult("G", 1, 4f, 1f) };
            ResultsData.instance.results = new List<TournamentResult> { player, a, b, c };
            ResultsData.instance.results.AddRange(rest);
            Call(mgr, "SortResults");
            Call(mgr, "CalcWinnings", TournamentData.instance.EntryFee);

            // Sorted by total, the player ahead of B on the tie; purse 8 x $100.
            var results = ResultsData.instance.results;
            Assert.Equal(new[] { "A", "C", "*P", "B", "D", "E", "F", "G" }, results.ConvertAll(r => r.name));
            Assert.Equal(3, ResultsData.instance.PlayerPosition);
            // The purse is $800. Places take 176, 144, 120, 104, 96, 40, 40 and 0, which is 720
            // (22, 18, 15, 13, 12, 5, 5 and 0 percent). The remaining $80 goes in full to each big
            // fish tied at 6 lb, so both A and the player receive it.
            var paid = new[] { 176f + 80f, 144f, 120f + 80f, 104f, 96f, 40f, 40f, 0f };
            for (int i = 0; i < paid.Length; i++) Assert.Equal(paid[i], results[i].Payout, 2);
            // The player's share and big fish reach the cash and the stats: third place is top 3, not a win.
            Assert.Equal(cash + 200f, score.MyCash, 2);
            Assert.Equal(won + 200f, stats.totalWinnings, 2);
            // Finished, top 3 and cashout each rise by one. Wins stay the same.
            Assert.Equal(new[] { finished + 1, wins, top3 + 1, cashouts + 1 },
                new[] { stats.txFinished, stats.txWon, stats.txTop3, stats.txCashout });
        }

        [Fact]
        public void CircularPoolReadsOldestFirstAfterWrapping() {
            var pool = new CircularPool<int>(5);
            for (int i = 1; i <= 3; i++) pool.Add(i);
            Assert.Equal(new[] { 1, 2, 3 }, pool.Get());
            Assert.Equal(new[] { 3, 2, 1 }, pool.Reverse());
            pool.Add(4);
            pool.Add(5);   // full, the next slot back at 0
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, pool.Reverse());
            pool.Add(6);
            pool.Add(7);   // 6 and 7 overwrite 1 and 2
            Assert.Equal(5, pool.Count);
            Assert.Equal(new[] { 3, 4, 5, 6, 7 }, pool.Get());
            // GetRange counts from the oldest held value, so index 1 is the 4.
            Assert.Equal(new[] { 4, 5, 6 }, pool.GetRange(1, 3));
            Assert.Equal(new[] { 6, 7 }, pool.GetRange(3, 2));
            Assert.Equal(new[] { 7 }, pool.GetRange(4, 1));
            Assert.Equal(new[] { 7, 6, 5, 4, 3 }, pool.Reverse());
        }

        class Machine : MonoController { }

        /// <summary>
        /// Owner looks up the Machine on the state's own GameObject, so these states are components
        /// that sit beside the machine.
        /// </summary>
        abstract class Logged : MonoState {
            protected Machine Owner => GetComponent<Machine>();
            public override void Enter() => events.Add(GetType().Name + ".Enter");
            public override void Exit() => events.Add(GetType().Name + ".Exit");
        }

        class Plain : Logged { }
        class Other : Logged { }
        class Skipped : Logged { }

        class Hop : Logged {   // moves on to Plain from its Enter
            public override void Enter() { base.Enter(); Owner.ChangeState<Plain>(); }
        }

        class Leave : Logged {   // asks for Other from its (first) Exit
            /// <summary>
            /// This flag limits the request for Other to the first Exit call only.
            /// </summary>
            bool asked;
            public override void Exit() {
                base.Exit();
                if (!asked) { asked = true; Owner.ChangeState<Other>(); }
            }
        }

        [Fact]
        public void StateChangesFromEnterOrExitEndInTheStateAskedLast() {
            Play.Fresh();
            events.Clear();
            var machine = new GameObject("Machine").AddComponent<Machine>();
            machine.ChangeState<Plain>();
            machine.ChangeState<Plain>();   // already there: nothing runs
            Assert.Equal(new[] { "Plain.Enter" }, events);

            events.Clear();
            machine.ChangeState<Hop>();
            // Hop asks for Plain inside its Enter. Hop therefore exits at once and Plain enters
            // again, and Plain is the current state at the end.
            Assert.Equal(new[] { "Plain.Exit", "Hop.Enter", "Hop.Exit", "Plain.Enter" }, events);
            Assert.IsType<Plain>(machine.CurrentState);

            machine.ChangeState<Leave>();
            events.Clear();
            machine.ChangeState<Skipped>();
            // Skipped.Enter never runs: the request for Other, made during Leave's Exit, takes the
            // place of the request for Skipped.
            Assert.Equal(new[] { "Leave.Exit", "Other.Enter" }, events);
            Assert.IsType<Other>(machine.CurrentState);
        }

        class Solo : MonoSingleton<Solo> { }

        [Fact]
        public void MonoSingletonKeepsTheFirstInstance() {
            Play.Fresh();
            var first = new GameObject("First");
            var kept = first.AddComponent<Solo>();
            var second = new GameObject("Second");
            second.AddComponent<Solo>();
            // The duplicate is only removed once a frame has run. A removed object then compares
            // equal to null under the engine's == operator.
            Host.Frame();
            Assert.Same(kept, Solo.instance);
            Assert.True(second == null, "the second instance's object is not destroyed");
            Assert.False(first == null);
        }
    }
}
