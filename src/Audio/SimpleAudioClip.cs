/*
 * Asset holding a clip with its type, volume and pitch, which AudioController applies to a source
 * before playing.
 */
namespace Garsara.Audio {
    using UnityEngine;

    [CreateAssetMenu(fileName = "Sound Clip", menuName = "Audio/Simple Audio Clip")]
    public class SimpleAudioClip : ScriptableObject {

        public AudioClip clip;
        public SoundType type;
        [Range(0, 1f)]
        public float volume = 1;
        [Range(0, 2.0f)]
        public float pitch = 1;

    }
}
