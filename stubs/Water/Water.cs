// Stand-in for Unity Standard Assets' Water: keeps the water mode; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.Water {
    public class Water : MonoBehaviour {
        public enum WaterMode { Simple, Reflective, Refractive }

        public WaterMode waterMode = WaterMode.Refractive;
    }
}
