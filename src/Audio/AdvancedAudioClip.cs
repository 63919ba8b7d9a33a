/*
 * Adds loop and play-on-awake flags that AudioController copies onto a dedicated AudioSource.
 */
namespace Garsara.Audio {
    using UnityEngine;

    [CreateAssetMenu(fileName = "Sound Clip", menuName = "Audio/Advanced Audio Clip")]
    public class AdvancedAudioClip : SimpleAudioClip {

        public bool loop;
        public bool playOnAwake;

    }
}
