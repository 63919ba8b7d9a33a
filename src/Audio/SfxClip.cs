/*
 * Serializable pair of a name and an AudioClip for inspector lists.
 */
namespace Garsara.Audio {
    using System;
    using UnityEngine;

    [Serializable]
    public class SfxClip {

        public string name;
        public AudioClip clip;

    }
}
