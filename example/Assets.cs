/*
 * Builds every asset the scenes use as plain in-memory objects: shop items, locations and spots,
 * fish, environment zones, sound clips, tips, and the load-screen and console prefabs. It also
 * registers achievements and leaderboards with the game-services API. Build is the one entry
 * point. Prefabs is handed to Host.BuildAssets and is the only code that fills lureModel, Fishes
 * and zones, which BuildItems and BuildPlaces later read, so that call comes first. The public
 * static fields are shared state read afterwards by MenuScenes and PlayScenes, for example Loadout
 * by PlayerItemMgr and Spots[0] by the level spawner.
 */
using System.Collections.Generic;
using Garsara;
using Garsara.Audio;
using Garsara.Gameplay;
using Garsara.Items;
using Garsara.LevelBuilder;
using Garsara.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using VoxelBusters.NativePlugins.GameServices;
using static Ui;

// The project's assets in their plainest form: items, places, fish, sounds, tips, prefabs. Art is a blank placeholder.
static class Assets {
    /// <summary>
    /// Holds every item made by Item&lt;T&gt;, in creation order; the store builds one button per
    /// entry in this same order.
    /// </summary>
    public static readonly List<PlayerItem> Items = new List<PlayerItem>();
    public static PlayerItem[] Loadout;   // rod, reel, line, lure, boat, trolling motor, outboard
    public static LocationData[] Locations;
    public static SpotData[] Spots;
    public static Fish[] Fishes;
    public static SimpleAudioClip[] Clips, Music;
    public static AdvancedAudioClip[] AdvClips;
    public static AudioClip Fail, Background;
    public static InstructionObject[] Tips;
    public static Sprite Blank;
    static GameObject lureModel, loadScreen, console;
    static EnvironmentController[] zones;

    public static void Build() {
        // Clearing first keeps a repeated Build from doubling the list, since Item<T> appends
        // every item it makes.
        Items.Clear();
        // Created before any item, location or spot, because each of them takes this sprite as its
        // thumbnail or icon.
        Blank = new Sprite();
        Host.BuildAssets(Prefabs);
        BuildItems();
        BuildPlaces();
        BuildSounds();
        // Thirty tips, matched by the thirty Instruction_0 to Instruction_29 listeners in
        // MenuScenes.Manager, so this count sets how many tip events exist.
        Tips = new InstructionObject[30];
        for (int i = 0; i < Tips.Length; i++) Tips[i] = new InstructionObject { text = "Tip " + i };
        Host.RegisterResource("General/LoadScreen", loadScreen);
        Host.RegisterResource("General/sumConsole", console);
        // One-step achievements, each registered with a target of 1.
        foreach (var id in new[] { "Winner0", "Winner1", "Winner2", "BigFish10", "BigFish15", "BigFish20", "BigFishRecord", "Only4", "Only3", "Weigh40", "Weigh50", "Weigh60" })
            GameServicesApi.RegisterAchievement(id, 1);
        // Each of 25, 50 and 100 gives a plain and a Pro achievement with that target, e.g. Win50
        // and Win50Pro, both 50.
        foreach (var n in new[] { 25, 50, 100 }) {
            GameServicesApi.RegisterAchievement("Win" + n, n);
            GameServicesApi.RegisterAchievement("Win" + n + "Pro", n);
        }
        // Registers TW_0 to TW_2 and BF_0 to BF_2; the menu's board buttons build the same ids
        // from each Difficulty's integer value.
        for (int d = 0; d < 3; d++) {
            GameServicesApi.RegisterLeaderboard("TW_" + d);
            GameServicesApi.RegisterLeaderboard("BF_" + d);
        }
    }

    /// <summary>
    /// Makes the objects the other builders depend on: the lure model for both lures, the fish list
    /// for strike zones and the zones for spots.
    /// </summary>
    static void Prefabs() {
        lureModel = Obj("Lure Model");
        loadScreen = Obj("LoadScreen");
        Txt(loadScreen, "LoadingText", "Loading...");
        // Weights are a minimum and maximum per species, e.g. smallmouth from 0.5 to 6.
        Fishes = new[] { NewFish("Largemouth Bass", 1f, 9f), NewFish("Smallmouth Bass", 0.5f, 6f) };
        // zones[0] is the shallows with a dock and weeds, zones[1] the channel with rocks;
        // BuildPlaces picks them by index.
        zones = new[] {
            Zone("Shallows", "Dock", "Weeds"),
            Zone("Channel", "Rocks")
        };
        console = SumConsolePrefab();
    }

    static Fish NewFish(string species, float min, float max) {
        var f = Obj(species).AddComponent<Fish>();
        f.Species = species;
        f.MinWeight = min;
        f.MaxWeight = max;
        return f;
    }

    // An environment object (EnvironmentController) with its zone: water (WaterQuality), ground, structures.
    static EnvironmentController Zone(string name, params string[] structures) {
        // Object names come from the zone name, e.g. Shallows gives Shallows Water, Shallows
        // Ground and Shallows Environment, and each structure name becomes its own object.
        var water = Obj(name + " Water");
        water.AddComponent<Water>();
        water.AddComponent<WaterQuality>();
        var zone = ScriptableObject.CreateInstance<EnvironmentZone>();
        zone.name = name;
        zone.waterPrefab = water;
        zone.groundPrefab = Obj(name + " Ground");
        zone.structureObjects = new List<GameObject>();
        foreach (var s in structures) zone.structureObjects.Add(Obj(s));
        // Only the controller is returned, with the zone asset hanging off it; Spot later adds the
        // controller's game object to a spot's environment list.
        var env = Obj(name + " Environment").AddComponent<EnvironmentController>();
        env.environmentZone = zone;
        return env;
    }

    // General/sumConsole: the dev-mode console with its FPS counter, log pool and save button.
    static GameObject SumConsolePrefab() {
        var root = Obj("sumConsole");
        var entry = Obj("ConsoleEntry");
        entry.AddComponent<Text>();
        // The console component sits on a SumConsole-tagged child of root, and the ConsoleEntry
        // object with its Text becomes its prefab.
        var sc = Add<SumConsole>(root, "SumConsole");
        sc.gameObject.tag = "SumConsole";
        sc.prefab = entry;
        sc.fpsObject = Obj("FPS", root);
        sc.fpsText = Obj("FPSText", sc.fpsObject);
        sc.fpsText.AddComponent<Text>();
        sc.fpsText.AddComponent<SumFPSCounter>();
        sc.consoleObject = Obj("Console", root);
        sc.contentObject = Obj("Content", sc.consoleObject);
        // Only the SaveLog button's object is stored on the console; the toggle button is wired to
        // ToggleConsole but not kept.
        sc.saveButton = Btn(root, "SaveLog", sc.SaveLog).gameObject;
        Btn(root, "ToggleConsole", sc.ToggleConsole);
        return root;
    }

    static T Item<T>(string name, ItemType type, float cost) where T : PlayerItem {
        var i = ScriptableObject.CreateInstance<T>();
        i.name = name;
        i.itemType = type;
        // The uid is the lower-cased name with spaces turned to dashes, e.g. Starter Rod gives
        // starter-rod and 9.9 hp Outboard gives 9.9-hp-outboard.
        i.uid = name.ToLowerInvariant().Replace(' ', '-');
        i.cost = cost;
        i.shortDescription = name;
        // For the Pro Rod at 150 this reads The Pro Rod, $150. Program sets the invariant culture
        // before Build, so the cost prints the same on every machine.
        i.longDescription = "The " + name + ", $" + cost + ".";
        i.thumbnailImage = Blank;
        Items.Add(i);
        return i;
    }

    static void BuildItems() {
        // The free items form the starting Loadout; each paid variant changes only the fields set
        // just after it.
        var rod = Item<RodPlayerItem>("Starter Rod", ItemType.Rod, 0);
        rod.shaftMaterial = new Material { color = Color.white };
        var proRod = Item<RodPlayerItem>("Pro Rod", ItemType.Rod, 150);
        proRod.shaftMaterial = new Material { color = Color.red };
        proRod.hookSetModifier = 50;
        proRod.lineStrengthModifier = 10;
        proRod.accuracyRange = 0.5f;
        var reel = Item<ReelPlayerItem>("Starter Reel", ItemType.Reel, 0);
        var fastReel = Item<ReelPlayerItem>("Speed Reel", ItemType.Reel, 200);
        fastReel.retrieveSpeed = 4.5f;
        fastReel.lineStrengthModifier = 10;
        var line = Item<LinePlayerItem>("Mono Line", ItemType.Line, 0);
        var braid = Item<LinePlayerItem>("Braid Line", ItemType.Line, 120);
        // Both lines share one Gradient instance, as both lures below share one model and one
        // material.
        line.lineColor = braid.lineColor = new Gradient();
        braid.lineWidth = 0.01f;
        braid.lineStrength = 30;
        braid.strikeChanceModifier = 5;
        braid.hookSetModifier = 20;
        var crank = Item<LurePlayerItem>("Crankbait", ItemType.Lure, 0);
        var spinner = Item<LurePlayerItem>("Spinnerbait", ItemType.Lure, 80);
        crank.model = spinner.model = lureModel;
        crank.material = spinner.material = new Material();
        spinner.strikeChanceModifier = 10;
        spinner.sizeModifier = 10;
        var smallOutboard = Item<OutboardPlayerItem>("9.9 hp Outboard", ItemType.Outboard, 0);
        var bigOutboard = Item<OutboardPlayerItem>("150 hp Outboard", ItemType.Outboard, 1500);
        bigOutboard.outboardClass = OutboardClass.Tournament;
        bigOutboard.bonusTime = 30;
        var troll12 = Item<TrollingPlayerItem>("12V Trolling Motor", ItemType.TrollingMotor, 0);
        var troll24 = Item<TrollingPlayerItem>("24V Trolling Motor", ItemType.TrollingMotor, 600);
        troll24.voltage = Voltage.TwentyFour;
        troll24.trollSpeed1 = 0.8f;
        troll24.trollSpeed2 = 1.6f;
        troll12.trollSpeedRev = troll24.trollSpeedRev = -0.6f;   // reverse slows the boat: MoveRight's 2 a second less 0.6 leave 1.4 forward
        // The jon boat pairs the small outboard with the 12 V motor and is the loadout hull; the
        // bass boat pairs the tournament outboard with the 24 V motor.
        var jon = Boat("Jon Boat", 0, OutboardClass.JonBoat, Voltage.Twelve, smallOutboard, troll12);
        Boat("Bass Boat", 3000, OutboardClass.Tournament, Voltage.TwentyFour, bigOutboard, troll24);
        // MenuScenes.Manager sets PlayerItemMgr's default fields by position in this array, so its
        // order must not change.
        Loadout = new PlayerItem[] { rod, reel, line, crank, jon, troll12, smallOutboard };
    }

    static BoatPlayerItem Boat(string name, float cost, OutboardClass cls, Voltage volts, OutboardPlayerItem outboard, TrollingPlayerItem troll) {
        var b = Item<BoatPlayerItem>(name, ItemType.Hull, cost);
        b.outboardClass = cls;
        b.maxVoltage = volts;
        b.defaultOutboardMotor = outboard;
        b.defaultTrollingMotor = troll;
        b.boatDeckSprite = Blank;
        return b;
    }

    /// <summary>
    /// Creates two locations and three spots; each Spot call also appends itself to its location's
    /// spots, which the menu walks to build spot buttons.
    /// </summary>
    static void BuildPlaces() {
        var lake = Location("Clear Lake", false);
        var river = Location("Big River", true);
        Spots = new[] {
            Spot(lake, "North Cove", false, zones[0]),
            Spot(lake, "Rocky Point", true, zones[1]),
            Spot(river, "Slow Bend", false, zones[0], zones[1])
        };
        Locations = new[] { lake, river };
    }

    static LocationData Location(string name, bool premium) {
        var l = ScriptableObject.CreateInstance<LocationData>();
        l.name = name;
        l.isPremium = premium;
        l.icon = Blank;
        l.description = name + ", a fine place to fish.";
        return l;
    }

    static SpotData Spot(LocationData location, string name, bool premium, params EnvironmentController[] environment) {
        var s = ScriptableObject.CreateInstance<SpotData>();
        s.name = name;
        s.location = location;
        s.isPremium = premium;
        s.icon = Blank;
        // Every spot starts the player at x 100, the value PlayScenes lays its zones out from.
        s.playerStartX = 100;
        s.description = name + " on " + location.name + ".";
        s.advice.Add("Troll slowly along the weed line.");
        // A spot given both zones, like Slow Bend, gets two environment objects, one per
        // controller.
        foreach (var e in environment) s.environmentObjects.Add(e.gameObject);
        location.spots.Add(s);
        return s;
    }

    static void BuildSounds() {
        var names = new[] { "MenuButton", "BoatPass", "Splash", "Hookset", "MissedHookset", "LowWarning", "HighWarning", "CrowdCheer1", "CrowdCheer2", "CrowdCheer3", "CrowdBoo" };
        Clips = new SimpleAudioClip[names.Length];
        for (int i = 0; i < names.Length; i++)
            Clips[i] = Sound<SimpleAudioClip>(names[i], i < 3 ? SoundType.Environmental : SoundType.GameFX);
        Music = new[] { Sound<SimpleAudioClip>("MenuMusic", SoundType.Environmental), Sound<SimpleAudioClip>("GameMusic", SoundType.Environmental) };
        // AudioController's fixed order: music, fight music, reel, motor.
        AdvClips = new[] { Sound<AdvancedAudioClip>("Music", SoundType.Environmental), Sound<AdvancedAudioClip>("FightMusic", SoundType.GameFX),
            Sound<AdvancedAudioClip>("Reel", SoundType.Environmental), Sound<AdvancedAudioClip>("Motor", SoundType.Environmental) };
        // All four advanced clips loop, but only the music starts on awake.
        AdvClips[0].loop = AdvClips[0].playOnAwake = AdvClips[1].loop = AdvClips[2].loop = AdvClips[3].loop = true;
        Fail = new AudioClip { name = "Fail" };
        Background = new AudioClip { name = "Lake" };
    }

    /// <summary>
    /// Each wrapper gets a fresh AudioClip with its own name; T may be SimpleAudioClip or a subtype
    /// such as AdvancedAudioClip.
    /// </summary>
    static T Sound<T>(string name, SoundType type) where T : SimpleAudioClip {
        var s = ScriptableObject.CreateInstance<T>();
        s.name = name;
        s.type = type;
        s.clip = new AudioClip { name = name };
        return s;
    }
}
