/*
 * Pairs a fish species name with its weight as a small value type.
 */
using UnityEngine;

namespace Garsara.Scores {
    public struct LivewellEntry
    {
        public string species;
        public float weight;
        public LivewellEntry(string species, float weight)
        {
            this.species = species;
            this.weight = weight;
        }
    }
}
