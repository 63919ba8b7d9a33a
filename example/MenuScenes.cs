/*
 * Builds the preload, manager and menu scenes as object trees with components and event wiring.
 * Manager creates the GlobalData object holding the data, audio and item managers fed from Assets,
 * plus the tip popup with one listener per tip. Menu builds a controller object and a canvas of
 * panels: main, settings, profile, stats, store, loadout, editions and the play chain, linked by
 * Go calls in click handlers. Components are hooked to named events through Listen, so dropdowns,
 * store entries and buttons react when HullChanged, ItemPurchased, UpdateCash or PremiumUpgrade
 * fires.
 */
using System.Linq;
using Garsara;
using Garsara.Audio;
using Garsara.Common;
using Garsara.Gameplay;
using Garsara.Items;
using Garsara.LoadTimer;
using Garsara.Menu;
using Garsara.Scores;
using Garsara.Tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using static Ui;

// Scenes 0 Load, 3 Manager and 1 Menu.
static class MenuScenes {
    public static void Load() {
        // The load scene holds only the preload manager.
        Obj("PreloadManager").AddComponent<PreloadManager>();
    }

    public static void Manager() {
        var gd = Obj("GlobalData");
        gd.AddComponent<DontDestroy>();
        var data = gd.AddComponent<GameDataMgr>();
        // Environmental sounds and effects both start switched on.
        data.envSoundsOn = data.sfxOn = true;
        gd.AddComponent<ScoreDataMgr>();
        var audio = gd.AddComponent<AudioController>();
        // Set is given the member's name as a string, so these names must match AudioController's;
        // advClips keeps the music, fight music, reel, motor order from Assets.
        Set(audio, "musicClips", Assets.Music);
        Set(audio, "clips", Assets.Clips);
        Set(audio, "advClips", Assets.AdvClips);
        var items = gd.AddComponent<PlayerItemMgr>();
        items.playerItems = Assets.Items;
        items.defaultItems = Assets.Loadout.ToList();
        // Slot names pair with Assets.Loadout by index, so both arrays must keep the same order
        // and the length of seven.
        var slots = new[] { "defaultRod", "defaultReel", "defaultLine", "defaultLure", "defaultBoat", "defaultTrollingMotor", "defaultOutboard" };
        for (int i = 0; i < slots.Length; i++) Set(items, slots[i], Assets.Loadout[i]);
        gd.AddComponent<AdsManager>();
        gd.AddComponent<LoadTimer>();
        gd.AddComponent<StoreController>();
        gd.AddComponent<AchievementController>();

        var tips = Obj("Instructions");
        var ins = tips.AddComponent<Instructions>();
        ins.instructions = Assets.Tips;
        ins.popup = Obj("InstructionsPopup", tips);
        Tmp(ins.popup, "InstructionsText", "");
        Btn(ins.popup, "CloseTip", ins.Close);
        // One listener per tip for events Instruction_0 to Instruction_29. e is declared inside
        // the loop body, so each lambda captures its own string and not the last one.
        for (int i = 0; i < Assets.Tips.Length; i++) {
            string e = "Instruction_" + i;
            Listen(tips, e, () => ins.InstructionListener(e));
        }
    }

    public static void Menu() {
        var gc = Obj("GameController", null, "GameController");
        var menu = gc.AddComponent<MenuController>();
        gc.AddComponent<DevModeController>();
        var iap = gc.AddComponent<IAPController>();
        var boards = gc.AddComponent<LeaderboardController>();
        gc.AddComponent<LowCashInstructions>();
        gc.AddComponent<ShowIntructionsOnLoad>().keys = new[] { 0, 1 };
        gc.AddComponent<StartTimerOnExit>();

        var ui = Obj("Canvas");
        var cash = Tmp<CashText>(ui, "CashText");
        Listen(cash.gameObject, "UpdateCash", cash.UpdateCash);
        var main = Obj("MainPanel", ui);
        Txt<GameTitleText>(main, "GameTitleText");
        Tmp<VersionText>(main, "VersionText");
        // The watch-ad button also gets CheckPremium, which rechecks its status whenever
        // PremiumUpgrade fires on the game controller.
        var ad = Btn<WatchAd>(main, "WatchAd", w => w.ShowAd).gameObject.AddComponent<CheckPremium>();
        Listen(gc, "PremiumUpgrade", ad.CheckStatus);
        Btn<ShowTrophiesButton>(main, "Trophies", t => t.ShowTrophies).gameObject.AddComponent<GameServicesListener>();
        // Each Difficulty value makes two buttons named after it, e.g. RegionalTotalWeightBoard
        // opening TW_ plus Regional's integer value. These ids must match the ones Assets.Build
        // registers for 0 to 2. The foreach variable is fresh for each pass, so every lambda keeps
        // its own d.
        foreach (Difficulty d in System.Enum.GetValues(typeof(Difficulty))) {
            Btn(main, d + "TotalWeightBoard", () => boards.ShowLeaderboardUI("TW_" + (int)d)).gameObject.AddComponent<GameServicesListener>();
            Btn(main, d + "BigFishBoard", () => boards.ShowLeaderboardUI("BF_" + (int)d)).gameObject.AddComponent<GameServicesListener>();
        }
        Btn(main, "Quit", menu.Quit);

        var settings = Page("SettingsPanel", ui, main, "Settings");
        Toggle<EnvironmentalSoundsButton>(settings, "EnvSounds", "Sounds: On", "Sounds: Off");
        Toggle<GameSoundsButton>(settings, "GameSounds", "Effects: On", "Effects: Off");
        // Labels come from QualitySettings.names, which Program.Main sets, giving Graphics: Low,
        // Graphics: Medium and Graphics: High.
        Toggle<GraphicsModeButton>(settings, "Graphics", QualitySettings.names.Select(n => "Graphics: " + n).ToArray());
        Toggle<DevModeButton>(settings, "DevMode", "Dev Mode: On", "Dev Mode: Off");
        Toggle<GameServicesButton>(settings, "Leaderboards", "Leaderboards: On", "Leaderboards: Off");
        Btn<ResetDataButton>(settings, "ResetData", r => r.ClearData);

        var profile = Page("ProfilePanel", ui, main, "Profile");
        var up = Btn<UpdateProfileButton>(profile, "UpdateProfile", u => u.UpdateProfile);
        up.inputField = Tmp(profile, "ProfileInput", "\u200B");   // an empty TMP input's text child holds a zero-width space
        up.placeholderField = Tmp(profile, "ProfilePlaceholder", "");

        var stats = Page("StatsPanel", ui, main, "Stats");
        Tmp<WeighInStatText>(stats, "WeighInsStat");
        Tmp<TotalWinsStatText>(stats, "WinsStat");
        Tmp<WinPctStatText>(stats, "WinPctStat");
        Tmp<CashOutStatText>(stats, "CashOutsStat");
        Tmp<CashPctStatText>(stats, "CashPctStat");
        Tmp<WinningsStatText>(stats, "WinningsStat");
        Tmp<TotalWeightStatText>(stats, "BestWeightStat");
        Tmp<BigFishStatText>(stats, "BigFishStat");

        var store = Page("StorePanel", ui, main, "Store");
        // The item detail starts hidden and is shared by every store button; clicking any of them
        // runs Show(detail) as a coroutine on the menu controller.
        var detail = Obj("ItemDetail", store);
        detail.SetActive(false);
        var view = detail.AddComponent<ViewStoreItem>();
        view.longDescription = Txt(detail, "ItemDescription");
        view.priceText = Txt(detail, "ItemPrice");
        view.button = Btn(detail, "Buy");
        view.button.gameObject.AddComponent<PurchaseItemBtn>();
        // The detail view and each store entry listen for ItemPurchased, so one purchase calls
        // SetValues once and SetTitle on every entry.
        Listen(detail, "ItemPurchased", view.SetValues);
        foreach (var item in Assets.Items) {
            // Makes one button per item in Assets.Items order, named after the item, e.g. Pro Rod.
            var b = Btn(store, item.name, () => menu.StartCoroutine(Show(detail)));
            var entry = b.gameObject.AddComponent<StoreItemUI>();
            entry.playerItem = item;
            entry.titleText = Txt(b.gameObject, "Title");
            entry.imageSprite = Add<Image>(b.gameObject, "Thumbnail");
            entry.descriptionText = Txt(b.gameObject, "Description");
            Listen(b.gameObject, "ItemPurchased", entry.SetTitle);
        }

        var loadout = Page("LoadoutPanel", ui, main, "Loadout");
        Dropdown<RodDropdown>(loadout, "RodDropdown");
        Dropdown<ReelDropdown>(loadout, "ReelDropdown");
        Dropdown<LineDropdown>(loadout, "LineDropdown");
        Dropdown<LureDropdown>(loadout, "LureDropdown");
        Dropdown<HullDropdown>(loadout, "HullDropdown");
        // Only the trolling-motor and outboard dropdowns listen for HullChanged; the other five
        // ignore hull changes.
        var troll = Dropdown<TrollDropdown>(loadout, "TrollDropdown");
        Listen(troll.gameObject, "HullChanged", troll.Listener);
        var outboard = Dropdown<OutboardDropdown>(loadout, "OutboardDropdown");
        Listen(outboard.gameObject, "HullChanged", outboard.Listener);

        var editions = Page("EditionsPanel", ui, main, "Editions");
        Edition(editions, "BuyTraveler", Editions.Traveler, "traveler", iap);
        Edition(editions, "BuyAdFree", Editions.Sponsored, "adfree", iap);
        Edition(editions, "BuyUnlocked", Editions.Unlocked, "full_unlock", iap);
        Edition(editions, "BuyFounder", Editions.Founder, "founder", iap);
        Btn(editions, "RestorePurchases", iap.RestorePurchases);

        // Play: location, then spot, then difficulty or mode, then the entry (paid or sponsored).
        var places = Page("LocationsPanel", ui, main, "Play");
        // The difficulty page opens from no main-page label, and the start page branches from it;
        // spot and tournament buttons below move between them with Go.
        var levels = Page("DifficultyPanel", ui, main);
        var start = Page("StartPanel", ui, levels);
        // Each location gets its own spots page and a button that, besides its controller's
        // handler, moves from the locations page to that page.
        foreach (var location in Assets.Locations) {
            var spots = Page(location.name + " Spots", ui, places);
            var lc = Btn<LocationController>(places, location.name, c => c.OnButtonClick);
            lc.location = location;
            lc.titleField = Txt(lc.gameObject, "Title");
            lc.descriptionField = Txt(lc.gameObject, "Description");
            lc.image = Add<Image>(lc.gameObject, "Icon");
            lc.GetComponent<Button>().onClick.AddListener(() => Go(places, spots));
            // Spots come from location.spots as Assets.Spot filled it.
            foreach (var spot in location.spots) {
                var sc = Btn<SpotController>(spots, spot.name, c => c.OnButtonClick);
                sc.spot = spot;
                sc.titleField = Txt(sc.gameObject, "Title");
                sc.descriptionField = Txt(sc.gameObject, "Description");
                sc.image = Add<Image>(sc.gameObject, "Icon");
                sc.GetComponent<Button>().onClick.AddListener(() => Go(spots, levels));
                // Spot buttons recheck their premium status on PremiumUpgrade.
                Listen(sc.gameObject, "PremiumUpgrade", sc.CheckStatus);
            }
        }
        var fee = Tmp<EntryFeeText>(start, "EntryFeeText");
        var paid = Btn<StartTournamentButton>(start, "StartTournament", s => s.OnClick);
        // The paid start button checks cash on UpdateCash and again each time a tournament level
        // is picked.
        Listen(paid.gameObject, "UpdateCash", paid.CheckCash);
        Btn<StartTournamentButton>(start, "StartSponsored", s => s.OnClick).isSponsored = true;
        // Practice and Classic use Regional difficulty and only set the level; only Tournament
        // entries also open the start page, set the entry fee and check cash.
        foreach (var (name, level, mode) in new[] {
            ("Practice", Difficulty.Regional, GameMode.Practice), ("Regional", Difficulty.Regional, GameMode.Tournament),
            ("State", Difficulty.State, GameMode.Tournament), ("Professional", Difficulty.Professional, GameMode.Tournament),
            ("Classic", Difficulty.Regional, GameMode.Classic) }) {
            var select = Btn<SelectTournamentButton>(levels, name, s => s.SetLevel);
            select.level = level;
            select.mode = mode;
            if (mode == GameMode.Tournament)
                select.GetComponent<Button>().onClick.AddListener(() => { Go(levels, start); fee.SetAmount(); paid.CheckCash(); });
        }
    }

    /// <summary>
    /// The button carries its own TMP label, and the toggle gets the label list. With two labels
    /// the list is on then off; graphics passes one label per quality level.
    /// </summary>
    static void Toggle<T>(GameObject page, string name, params string[] labels) where T : SettingsToggle {
        var b = Btn(page, name);
        b.gameObject.AddComponent<TextMeshProUGUI>();
        var t = b.gameObject.AddComponent<T>();
        t.labelText = labels;
        b.onClick.AddListener(t.OnToggle);
    }

    static T Dropdown<T>(GameObject page, string name) where T : PurchasedItemDropdown {
        var d = Add<TMP_Dropdown>(page, name);
        var c = d.gameObject.AddComponent<T>();
        // The chosen index is discarded and OnClick is called with no arguments.
        d.onValueChanged.AddListener(_ => c.OnClick());
        return c;
    }

    // An edition button: Unity IAP's codeless button, its product answered by IAPController.
    static void Edition(GameObject page, string name, Editions edition, string productId, IAPController iap) {
        var b = Btn(page, name).gameObject;
        var e = b.AddComponent<EditionButton>();
        e.edition = edition;
        var buy = b.AddComponent<IAPButton>();
        buy.productId = productId;
        // A finished purchase goes to IAPController.BuyItem and a failed one to PurchaseFailed;
        // the EditionButton rechecks its edition on PremiumUpgrade.
        buy.onPurchaseComplete.AddListener(iap.BuyItem);
        buy.onPurchaseFailed.AddListener(iap.PurchaseFailed);
        Listen(b, "PremiumUpgrade", e.CheckEdition);
    }
}
