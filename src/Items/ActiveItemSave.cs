using UnityEngine;

namespace Garsara.Items
{
	/// <summary>
	/// The object the gear loadout is saved to
	/// </summary>
    [System.Serializable]
    public class ActiveItemSave
    {
        /// <summary>
        /// Items are stored by uid; the dropdowns match items by their asset name.
        /// </summary>
        public string activeRod;
        public string activeReel;
        public string activeLine;
        public string activeLure;
        public string activeBoat;
        public string activeTrollingMotor;
        public string activeOutboard;

        /// <summary>
        /// The parameterless constructor keeps the class usable for serialization.
        /// </summary>
        public ActiveItemSave() {}
        public ActiveItemSave(string activeRod, string activeReel, string activeLine, string activeLure, string activeBoat, string activeTrollingMotor, string activeOutboard)
        {
            this.activeRod = activeRod;
            this.activeReel = activeReel;
            this.activeLine = activeLine;
            this.activeLure = activeLure;
            this.activeBoat = activeBoat;
            this.activeTrollingMotor = activeTrollingMotor;
            this.activeOutboard = activeOutboard;
        }
    }
}
