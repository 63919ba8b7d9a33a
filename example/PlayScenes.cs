/*
 * Builds the level loader, the play scene and the game-over screen. Player wires a GameController
 * carrying gameplay, catch and score controllers to a boat with rod, lure and line. It also lays
 * trigger zones along x and builds a HUD whose buttons send named commands to GameplayController
 * and MotorController. GameOver fills a canvas with result texts and replay and menu buttons. Box,
 * Strikes and Bar are the helpers for colliders, strike zones and bar sprites.
 */
using System.Collections.Generic;
using Garsara;
using Garsara.FishingRod;
using Garsara.Gameplay;
using Garsara.Items;
using Garsara.LevelBuilder;
using Garsara.LoadTimer;
using Garsara.Player.Motor;
using Garsara.Scores;
using Garsara.WeighIn;
using UnityEngine;
using UnityEngine.UI;
using static Ui;

// Scenes 6 LevelLoader, 7 Player (loaded on top of it) and 2 GameOver.
static class PlayScenes {
    public static void LevelLoader() {
        // The level spawner always gets the first spot, North Cove on Clear Lake.
        Obj("LevelSpawner").AddComponent<LevelSpawner>().spotData = Assets.Spots[0];
        Txt(Obj("Canvas"), "LoadingText", "Loading...");
    }

    // The boat starts at the spot's playerStartX (100) and trolls toward +x; casts land 10 ahead on z.
    // Along x: strike zone 100-170, snag zone 180-200, strike zone 210-390, finish line at 400.
    public static void Player() {
        var gc = Obj("GameController", null, "GameController");
        var play = gc.AddComponent<GameplayController>();
        var catcher = gc.AddComponent<CatchController>();
        gc.AddComponent<ScoresController>();
        gc.AddComponent<PostLoadTimer>().identifier = "LevelLoadTime";
        play.failSound = Assets.Fail;
        play.backgroundSound = Assets.Background;

        var boat = Obj("Boat", null, "Player");
        boat.AddComponent<SetStartPosition>();
        // MoveRight moves the boat and is handed to GameplayController as its boat.
        play.boat = boat.AddComponent<MoveRight>();
        var motor = boat.AddComponent<MotorController>();
        // The boat's box is solid, while the lure, zones and finish line use triggers.
        Box(boat, new Vector3(4, 3, 6), false);
        // Rod, bend and tip offsets are given relative to the boat, so they travel with it.
        var rod = At("Rod", boat, 1, 1, 1);
        play.rodAnimator = rod.AddComponent<Animator>();
        rod.AddComponent<MeshRenderer>().materials = new[] { new Material() };
        rod.AddComponent<RodColor>();
        var bend = At("RodBend", boat, 1, 1, 1).AddComponent<Bend>();
        // Three bend points rise from the rod base to one unit up and one forward; bend.lure is
        // set once the lure exists.
        bend.pts = new[] { Vector3.zero, new Vector3(0, 0.5f, 0.5f), new Vector3(0, 1, 1) };
        Obj("Rod Controller", boat, "Rod Controller").AddComponent<BendController>();
        var tip = At("RodTip", boat, 1, 2, 2);
        tip.AddComponent<RodTip>();
        play.castTarget = At("CastTarget", boat, 0, 0, 10).transform;

        var lure = At("Lure", boat, 0, -1, 1);
        lure.tag = "Lure";
        var l = lure.AddComponent<Lure>();
        l.castSpeed = 12;
        l.retrieveSpeed = 3;
        l.depth = -1;
        l.rodTip = tip.transform;
        // lureStart keeps the lure's rest point, one below and one ahead of the boat origin.
        l.lureStart = lure.transform.localPosition;
        l.splashOn = true;
        lure.AddComponent<ParticleSystem>();
        Box(lure, new Vector3(0.5f, 0.5f, 0.5f), true);
        bend.lure = lure.transform;
        var line = Obj("Line", boat);
        // The line renderer starts hidden; DrawLine links the rod tip to the lure.
        line.AddComponent<LineRenderer>().enabled = false;
        var draw = line.AddComponent<DrawLine>();
        draw.startTarget = tip;
        draw.endTarget = lure;

        // Each zone box is 6 high and 12 deep on z around 10, covering 4 to 16; this first one is
        // centred at 135 and 70 long.
        Strikes("StrikeZone", 135, 70);
        Box(At("SnagZone", null, 190, 0, 10), new Vector3(20, 6, 12), true).gameObject.AddComponent<SnagZone>();
        Strikes("StrikeZone2", 300, 180);
        Box(At("FinishLine", null, 400, 0, 0), new Vector3(1, 20, 100), true).gameObject.AddComponent<FinishLine>();

        var hud = Obj("HUD");
        Tmp<TimeText>(hud, "TimeText");
        Tmp<ScoreText>(hud, "ScoreText");
        Tmp<FishCountText>(hud, "FishCountText");
        Tmp(hud, "DialogText", "").gameObject.AddComponent<DialogText>();
        Bar<StrikeBarDisplay>(hud, "StrikeBar");
        Bar<TensionBarDisplay>(hud, "TensionBar");
        var well = Obj("LivewellDisplay", hud).AddComponent<LivewellDisplay>();
        well.panel = Obj("LivewellPanel", well.gameObject);
        // Five livewell lines named LivewellEntry1 to LivewellEntry5, with positions 0 to 4.
        for (int i = 0; i < 5; i++) Txt<LivewellEntryText>(well.panel, "LivewellEntry" + (i + 1)).position = i;
        Add<Image>(hud, "BoatOverlay").gameObject.AddComponent<BoatOverlay>();
        catcher.panel = Obj("CatchPanel", hud);
        catcher.panel.SetActive(false);
        catcher.speciesText = Tmp(catcher.panel, "SpeciesText");
        catcher.weightText = Tmp(catcher.panel, "WeightText");
        // Continue on the catch panel resumes play through ResumeTrolling.
        Btn(catcher.panel, "Continue", play.ResumeTrolling);

        var pause = Obj("PausePanel", hud);
        pause.SetActive(false);
        Btn(hud, "Cast", () => play.GameplayListener("Cast"));
        // Pause sends its event before showing the panel, while Resume and Reset hide the panel
        // before sending theirs.
        Btn(hud, "Pause Button 50", () => { play.GameplayListener("Pause"); pause.SetActive(true); });
        Btn(pause, "Resume", () => { pause.SetActive(false); play.GameplayListener("Resume"); });
        Btn(pause, "Reset", () => { pause.SetActive(false); play.GameplayListener("Reset"); });
        Btn(hud, "Livewell", () => play.TriggerGameEvent("Livewell"));
        Btn<SimulateTournament>(hud, "Simulate", s => s.OnClick);
        // The lambdas capture this list, which holds all five lights by the time any button is
        // clicked, so every light hears each motor command, e.g. MotorSpeedTwo.
        var lights = new List<MotorButtonController>();
        foreach (var (name, speed) in new[] { ("MotorReverse", Speed.Reverse), ("MotorStop", Speed.Off),
            ("MotorSpeedOne", Speed.One), ("MotorSpeedTwo", Speed.Two), ("MotorSpeedThree", Speed.Three) }) {
            var b = Btn(hud, name, () => { motor.MotorListener(name); lights.ForEach(m => m.MotorButtonListener(name)); });
            b.gameObject.AddComponent<Image>();
            var light = b.gameObject.AddComponent<MotorButtonController>();
            light.buttonSpeed = speed;
            light.offColor = Color.white;
            light.onColor = Color.green;
            lights.Add(light);
        }
    }

    public static void GameOver() {
        var gc = Obj("GameController", null, "GameController");
        var over = gc.AddComponent<GameOverController>();
        gc.AddComponent<ScoresController>();
        gc.AddComponent<StartTimerOnExit>();
        var ui = Obj("Canvas");
        Txt<GameOverText>(ui, "GameOverText");
        Txt<ResultsPlaces>(ui, "ResultsPlaces");
        Txt<ResultsNames>(ui, "ResultsNames");
        Txt<ResultsTotals>(ui, "ResultsTotals");
        Txt<ResultsBigFish>(ui, "ResultsBigFish");
        Txt<ResultsWinnings>(ui, "ResultsWinnings");
        Tmp<BigFishText>(ui, "BigFishText");
        Txt<HighScoreText>(ui, "HighScoreText");
        var replay = Btn(ui, "Replay", over.RestartGame);
        Btn(ui, "Menu", over.LoadMenu);
        var results = Obj("ResultsDataMgr").AddComponent<ResultsDataMgr>();
        // The replay button's label gets ReplayButtonText and is handed to ResultsDataMgr.
        results.replayButtonText = Txt(replay.gameObject, "ReplayButtonText", "Replay").gameObject.AddComponent<ReplayButtonText>();
    }

    /// <summary>
    /// Returns the collider so callers can add components to its object.
    /// </summary>
    static Collider Box(GameObject go, Vector3 size, bool trigger) {
        var c = go.AddComponent<Collider>();
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    // A strike zone with both fish, `width` long on x around `x`, covering where casts land.
    static void Strikes(string name, float x, float width) {
        var zone = At(name, null, x, 0, 10);
        Box(zone, new Vector3(width, 6, 12), true);
        var s = zone.AddComponent<StrikeZone>();
        s.fishes = Assets.Fishes;
        // Both zones share the two fish and a hit chance of 25.
        s.hitChance = 25;
    }

    static void Bar<T>(GameObject hud, string name) where T : BarDisplay {
        var bar = Add<Image>(hud, name).gameObject.AddComponent<T>();
        // Each bar gets six sprite slots, all set to the blank sprite.
        bar.bars = new Sprite[6];
        for (int i = 0; i < bar.bars.Length; i++) bar.bars[i] = Assets.Blank;
    }
}
