/*
 * Gives each fish a random weight when it wakes and derives its pulling force from weight times
 * energy. While the fish is hooked, falling energy lowers the force every frame.
 */
using Garsara.Common;
using Garsara.Items;
using UnityEngine;

namespace Garsara.Gameplay {

    public class Fish : MonoBehaviour {
        private bool hooked = false;

        public string Species = string.Empty;
        public float MaxWeight = 1.0f;
        public float MinWeight = 0.1f;

        public float energy = 1.0f;

        public float Weight { get; protected set; }

        public float Force { get; protected set; }

        public bool Hooked {
            get {
                return hooked;
            }
            set {
                hooked = value;
                if (value) {
                }
            }
        }

        private void Awake() {
            Hooked = false;
            DetermineWeight();
            SetForce();
        }

        private void Update() {

            if (Hooked) {
                // Energy falls 0.05 per second while hooked, down to 0. After 10 seconds, 1.0
                // becomes 0.5, halving the force.
                energy = Mathf.Max(energy - 0.05f * Time.deltaTime, 0f);
                SetForce();
            }
        }

        private void DetermineWeight() {
            // For example, a roll of 2.0 with SizeModifier 0.1 adds 0.2, and rounding to
            // hundredths keeps 2.2.
            Weight = UnityEngine.Random.Range(MinWeight, MaxWeight);
            Weight += AdjustWeight(Weight);
            Weight = Mathf.Round(Weight * 100) / 100;
        }

        private float AdjustWeight(float weight) {
            return weight * PlayerItemMgr.instance.SizeModifier;
        }

        private void SetForce() {
            // Force is recomputed from the current energy, so a fresh fish at energy 1.0 pulls
            // with its full weight.
            Force = Weight * energy;
        }
    }
}
