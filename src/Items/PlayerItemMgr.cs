/*
 * Holds the item catalogue, which items the player owns and which are equipped, and stores both as
 * JSON files in the persistent data folder. Start loads purchases first and then the loadout. When
 * the loadout file is absent, the serialized defaults are used; when the purchase file is absent,
 * defaultItems are treated as owned. Dropdowns and store UI read ownership through IsItemPurchased
 * and the list methods, which return display names. They write selections into the active fields
 * and then call SaveLoadout. The stat properties combine fields of the equipped items, so each
 * slot they read must be filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Garsara.Common;
using Garsara.Items;

/// <summary>
/// Purchases are stored as uids rather than display names, in a form JsonUtility can read and
/// write.
/// </summary>
[Serializable]
public class PlayerItemSave {
    public List<string> purchasedItems;

    /// <summary>
    /// Starts with an empty list so the default-purchases path can add to it directly.
    /// </summary>
    public PlayerItemSave()
    {
        purchasedItems = new List<string>();
    }

    /// <summary>
    /// Keeps the caller's list itself, so later changes to that list show up here.
    /// </summary>
    public PlayerItemSave(List<string> items)
    {
        purchasedItems = items;
    }
}

namespace Garsara.Items
{
    public class PlayerItemMgr : MonoSingleton<PlayerItemMgr>
    {
        [Header("Default Loadout")]
        [SerializeField]
        private RodPlayerItem defaultRod;
        [SerializeField] private ReelPlayerItem defaultReel;
        [SerializeField] private LinePlayerItem defaultLine;
        [SerializeField] private LurePlayerItem defaultLure;
        [SerializeField] private BoatPlayerItem defaultBoat;
        [SerializeField] private TrollingPlayerItem defaultTrollingMotor;
        [SerializeField] private OutboardPlayerItem defaultOutboard;
        
        [Header("Item Setup")]
        public List<PlayerItem> playerItems = new List<PlayerItem>();
        /// <summary>
        /// Items counted as owned only when no purchase file exists yet.
        /// </summary>
        public List<PlayerItem> defaultItems = new List<PlayerItem>();
        /// <summary>
        /// Null until Start runs; IsItemPurchased and the list methods check for that.
        /// </summary>
        private PlayerItemSave playerItemSave;

        [HideInInspector]
        public RodPlayerItem activeRod;
        [HideInInspector]
        public ReelPlayerItem activeReel;
        [HideInInspector]
        public LinePlayerItem activeLine;
        [HideInInspector]
        public LurePlayerItem activeLure;
        [HideInInspector]
        public BoatPlayerItem activeBoat;
        [HideInInspector]
        public TrollingPlayerItem activeTrollingMotor;
        [HideInInspector]
        public OutboardPlayerItem activeOutboard;

        private string shopFilePath;
        private string loadoutFilePath;

        /// <summary>
        /// Reused buffer returned by each list call once purchases are loaded, so the next call
        /// clears and refills a list a caller may still hold.
        /// </summary>
        private List<string> itemNames = new List<string>();

        public float CastAccuracyRange => activeRod.accuracyRange;

        /// <summary>
        /// Base strength raised by the rod and reel bonus: with strength 10 and modifiers 5 and 15,
        /// the modifier is 0.2 and the result 12.
        /// </summary>
        public float LineStrength => activeLine.lineStrength + activeLine.lineStrength * LineStrengthModifier;

        public float HookSetModifier => (activeRod.hookSetModifier + activeLine.hookSetModifier) * 0.01f;

        /// <summary>
        /// Added as raw integers, with no percent scaling, unlike the float modifiers.
        /// </summary>
        public int StrikeChanceModifier => activeLure.strikeChanceModifier + activeLine.strikeChanceModifier;

        public float LineStrengthModifier => (activeReel.lineStrengthModifier + activeRod.lineStrengthModifier) * 0.01f;

        public float RetrieveSpeed => activeReel.retrieveSpeed;

        /// <summary>
        /// Percent to fraction: a lure value of 25 gives 0.25.
        /// </summary>
        public float SizeModifier => activeLure.sizeModifier * 0.01f;

        public float BonusTime => activeOutboard.bonusTime;

        public float TrollAcceleration => activeTrollingMotor.trollAcceleration;

        public float TrollSpeed1 => activeTrollingMotor.trollSpeed1;

        public float TrollSpeed2 => activeTrollingMotor.trollSpeed2;

        public float TrollSpeedRev => activeTrollingMotor.trollSpeedRev;

        protected override void Awake()
        {
            base.Awake();
            shopFilePath = Application.persistentDataPath + "/shopitems.save";
            loadoutFilePath = Application.persistentDataPath + "/loadout.save";
        }

        private void Start()
        {
            // Purchases load before the loadout; until this line runs, IsItemPurchased reports
            // nothing as owned and the lists come back empty.
            playerItemSave = LoadPurchases();
            LoadLoadout();
        }

        /// <summary>
        /// Restores equipped items by matching saved uids against playerItems; defaults are used
        /// only when no loadout file exists.
        /// </summary>
        private ActiveItemSave LoadLoadout()
        {
            Debug.Log("Loading Loadout");

            var save = new ActiveItemSave();
            if (File.Exists(loadoutFilePath))
            {
                save = JsonUtility.FromJson<ActiveItemSave>(File.ReadAllText(loadoutFilePath));
                
                // Find gives null for an unknown uid and the cast keeps it null, so a stale uid
                // leaves that slot empty rather than defaulted; a match of another item type
                // throws on the cast.
                activeRod = (RodPlayerItem) playerItems.Find(x => x.uid == save.activeRod);
                activeReel = (ReelPlayerItem) playerItems.Find(x => x.uid == save.activeReel);
                activeLine = (LinePlayerItem) playerItems.Find(x => x.uid == save.activeLine);
                activeLure = (LurePlayerItem) playerItems.Find(x => x.uid == save.activeLure);
                activeBoat = (BoatPlayerItem) playerItems.Find(x => x.uid == save.activeBoat);
                activeTrollingMotor = (TrollingPlayerItem) playerItems.Find(x => x.uid == save.activeTrollingMotor);
                activeOutboard = (OutboardPlayerItem) playerItems.Find(x => x.uid == save.activeOutboard);
                
                Debug.Log("Loadout loaded");

                return save;
            }

            Debug.Log("No loadout found, using default");
            
            // Reached only when the file is absent, so a file with stale uids never falls back to
            // these.
            activeRod = defaultRod;
            activeReel = defaultReel;
            activeLine = defaultLine;
            activeLure = defaultLure;
            activeBoat = defaultBoat;
            activeTrollingMotor = defaultTrollingMotor;
            activeOutboard = defaultOutboard;
            
            return save;
        }

        /// <summary>
        /// Overwrites the loadout file with all seven uids; a null slot throws here, and the file
        /// is then left as it was.
        /// </summary>
        public void SaveLoadout()
        {
            var save = new ActiveItemSave();
            save.activeRod = activeRod.uid;
            save.activeReel = activeReel.uid;
            save.activeLine = activeLine.uid;
            save.activeLure = activeLure.uid;
            save.activeBoat = activeBoat.uid;
            save.activeTrollingMotor = activeTrollingMotor.uid;
            save.activeOutboard = activeOutboard.uid;
            
            File.WriteAllText(loadoutFilePath, JsonUtility.ToJson(save));
            
            Debug.Log("Saved loadout");
        }

        /// <summary>
        /// Returns the file's contents when present, or else a fresh list of defaultItems uids,
        /// which is written to disk only at the first purchase.
        /// </summary>
        private PlayerItemSave LoadPurchases()
        {
            Debug.Log("Loading purchases");
            var save = new PlayerItemSave();
            if (File.Exists(shopFilePath))
            {
                save = JsonUtility.FromJson<PlayerItemSave>(File.ReadAllText(shopFilePath));
                Debug.Log("Purchases loaded");
                return save;
            }
            
            Debug.Log("No purchases found, using default");
            foreach (var item in defaultItems)
            {
                save.purchasedItems.Add(item.uid);
            }
            return save;
        }

        private void SavePurchases()
        {
            File.WriteAllText(shopFilePath, JsonUtility.ToJson(playerItemSave));
            Debug.Log("Saved purchases");
        }

        /// <summary>
        /// The uid is added once even on repeated calls, but the file is rewritten on each call.
        /// </summary>
        public void PurchaseItem(PlayerItem playerItem)
        {
            if (!playerItemSave.purchasedItems.Contains(playerItem.uid))
            {
                playerItemSave.purchasedItems.Add(playerItem.uid);
            }

            SavePurchases();
        }

        /// <summary>
        /// When purchases are loaded, Unlocked makes every item count as owned; before that,
        /// nothing counts as owned, even when Unlocked is set.
        /// </summary>
        public bool IsItemPurchased(PlayerItem playerItem)
        {
            if (playerItemSave == null)
            {
                return false;
            }
            return GameData.instance.Unlocked || playerItemSave.purchasedItems.Contains(playerItem.uid);
        }

        /// <summary>
        /// Names of owned items of one type, in purchase-file order, or in catalogue order when
        /// everything is unlocked; a uid listed twice in the file yields its name twice.
        /// </summary>
        public List<string> PurchasedList(ItemType itemType)
        {
            if (playerItemSave == null)
            {
                return new List<string>();
            }
            itemNames.Clear();
            // Holds every catalogue item of the type, owned or not; ownership is applied by the
            // loop below.
            var purchasedWithType = playerItems.FindAll(x => x.itemType == itemType);
            if (GameData.instance.Unlocked)
            {
                foreach (var playerItem in purchasedWithType)
                {
                    itemNames.Add(playerItem.name);   
                }
                return itemNames;
            }
            foreach (var uid in playerItemSave.purchasedItems)
            {
                var purchasedItem = purchasedWithType.Find(x => x.uid == uid);
                if (purchasedItem != null)
                {
                    itemNames.Add(purchasedItem.name);
                }
            }
            return itemNames;
        }

        public List<string> PurchasedTrollingList(Voltage voltage)
        {
            if (playerItemSave == null)
            {
                return new List<string>();
            }
            itemNames.Clear();
            var purchasedWithType = playerItems.FindAll(x => x.itemType == ItemType.TrollingMotor);
            // Cast throws if an item tagged TrollingMotor is not a TrollingPlayerItem.
            var trollingPlayerItems = purchasedWithType.Cast<TrollingPlayerItem>().ToList();
            // Only the two listed voltages filter, by exact match; any other value keeps every
            // trolling motor.
            switch (voltage)
            {
                case Voltage.Twelve:
                    trollingPlayerItems.RemoveAll(x => x.voltage != Voltage.Twelve);
                    
                    break;
                case Voltage.TwentyFour:
                    trollingPlayerItems.RemoveAll(x => x.voltage != Voltage.TwentyFour);
                    break;
            }
            if (GameData.instance.Unlocked)
            {
                foreach (var playerItem in trollingPlayerItems)
                {
                    itemNames.Add(playerItem.name);   
                }
                return itemNames;
            }
            foreach (var uid in playerItemSave.purchasedItems)
            {
                var purchasedItem = trollingPlayerItems.Find(x => x.uid == uid);
                if (purchasedItem != null)
                {
                    itemNames.Add(purchasedItem.name);
                }
            }
            return itemNames;
        }

        public List<string> PurchasedOutboardList(OutboardClass outboardClass)
        {
            if (playerItemSave == null)
            {
                return new List<string>();
            }
            Debug.LogFormat("Getting list of {0} class outboards", outboardClass);
            itemNames.Clear();
            var purchasedWithType = playerItems.FindAll(x => x.itemType == ItemType.Outboard);
            var outboardPlayerItems = purchasedWithType.Cast<OutboardPlayerItem>().ToList();
            // Each listed class keeps only outboards of exactly that class; a value outside these
            // four leaves the list unfiltered.
            switch (outboardClass)
            {
                case OutboardClass.JonBoat:
                    outboardPlayerItems.RemoveAll(x => x.outboardClass != OutboardClass.JonBoat);
                    break;
                case OutboardClass.Standard:
                    outboardPlayerItems.RemoveAll(x => x.outboardClass != OutboardClass.Standard);
                    break;
                case OutboardClass.Tournament:
                    outboardPlayerItems.RemoveAll(x => x.outboardClass != OutboardClass.Tournament);
                    break;
                case OutboardClass.Elite:
                    outboardPlayerItems.RemoveAll(x => x.outboardClass != OutboardClass.Elite);
                    break;
            }
            if (GameData.instance.Unlocked)
            {
                foreach (var playerItem in outboardPlayerItems)
                {
                    itemNames.Add(playerItem.name);   
                }
                return itemNames;
            }
            foreach (var uid in playerItemSave.purchasedItems)
            {
                var purchasedItem = outboardPlayerItems.Find(x => x.uid == uid);
                if (purchasedItem != null)
                {
                    itemNames.Add(purchasedItem.name);
                }
            }
            return itemNames;
        }

        /// <summary>
        /// Deletes both save files but leaves the purchases and loadout in memory unchanged, so the
        /// defaults take effect only at the next Start.
        /// </summary>
        public void ResetItems()
        {
            if (File.Exists(shopFilePath)) {
                File.Delete(shopFilePath);
            }

            if (File.Exists(loadoutFilePath))
            {
                File.Delete(loadoutFilePath);
            }
        }

        /// <summary>
        /// First catalogue item with this display name, or null when none matches.
        /// </summary>
        public PlayerItem GetItemByName(string name)
        {
            return playerItems.Find(x => x.name == name);
        }
    }
}
