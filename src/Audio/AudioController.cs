/*
 * Plays music, looping effects and one-shot sounds through AudioSources added to its own
 * GameObject, gated by the music (EnvOn) and SFX flags held in SoundData. One frame after Start,
 * LoadSources builds one source per AdvancedAudioClip plus a final shared one-shot source. The
 * other methods then address sources by fixed index: 0 for music, 1 for fight music, 2 for the
 * reel and 3 for the motor. UI buttons reach ToggleSetting through OnButtonClick, which flips and
 * saves the flag in SoundData and starts or stops the looping sources to match.
 */
namespace Garsara.Audio {
    using Garsara.Common;
    using System;
    using System.Collections;
    using UnityEngine;

    public class AudioController : MonoSingleton<AudioController> {

        #region Variables

        [Header("Default Settings")]
        [SerializeField] protected SimpleAudioClip[] musicClips;
        /// <summary>
        /// Index of the music clip PlayMusic(int) last started; it begins at 0, so a first
        /// PlayMusic(0) returns without playing anything.
        /// </summary>
        int currentMusicClip = 0;

        [Header("Audio Clips")]
        [SerializeField] protected SimpleAudioClip[] clips;
        /// <summary>
        /// Order matters: source i is built from advClips[i], and the code expects music at 0,
        /// fight music at 1, reel at 2 and motor at 3, so it needs at least four entries.
        /// </summary>
        [SerializeField] protected AdvancedAudioClip[] advClips;

        /// <summary>
        /// Stays null until LoadSources runs, so calls made in the first frame after Start find no
        /// sources.
        /// </summary>
        AudioSource[] sources;
        int sourceCount;
        SoundData sd;
        /// <summary>
        /// fadeLength and fadeTime are shared by MotorFade and every MotorFadeAsync step: the
        /// length of the current fade and the seconds still left in it.
        /// </summary>
        float fadeLength;
        float fadeTime;
        /// <summary>
        /// Full motor volume; the instant switch and both fades end at this value or at 0.
        /// </summary>
        float maxMotorVolume = .2f;

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes go straight to SoundData, so no copy is kept here and a toggle there is
        /// seen at once.
        /// </summary>
        public bool EnvOn {
            get {
                return sd.EnvOn;
            }
            set {
                sd.EnvOn = value;
            }
        }

        public bool SfxOn {
            get {
                return sd.SfxOn;
            }
            set {
                sd.SfxOn = value;
            }
        }

        #endregion

        #region Built-Ins

        protected override void Awake() {
            base.Awake();
            // Cached here, before Start reads the flags from it.
            sd = SoundData.instance;
        }

        void Start() {
            // Load user preferences
            EnvOn = sd.EnvOn;
            SfxOn = sd.SfxOn;

            StartCoroutine(LoadSources());
        }

        #endregion

        #region Initialization

        IEnumerator LoadSources() {
            yield return null;

            // Create audio objects
            sourceCount = advClips.Length + 1;
            // For example, four advanced clips give five sources: indices 0 to 3 for those clips
            // and 4 for one-shots.
            sources = new AudioSource[sourceCount];

            for (int i = 0; i < sourceCount; i++) {
                AudioSource src = sources[i] = gameObject.AddComponent<AudioSource>();

                // Skip for the last source -- It's always used to play generic sounds.
                if (i == sourceCount - 1) {
                    src.playOnAwake = false;
                    src.loop = false;
                    src.volume = 1;
                    continue;
                }

                AdvancedAudioClip advClip = advClips[i];

                // Configure Advanced audio clips and set their play state
                src.volume = advClip.volume;
                src.pitch = advClip.pitch;
                src.clip = advClip.clip;
                src.loop = advClip.loop;
                src.playOnAwake = advClip.playOnAwake;
                // A play-on-awake loop starts only if environmental sound is on; otherwise it
                // waits for ToggleSetting or the play helpers.
                if (advClip.playOnAwake == true && EnvOn) src.Play();
            }
        }

        #endregion

        #region Regular audio clips

        /// <summary>
        /// Plays a "Sound Clip" asset.
        /// </summary>
        public void PlaySound(SimpleAudioClip clip) {
            // GameFX sounds need SfxOn and Environmental ones need EnvOn; a type other than these
            // two plays regardless.
            if (clip.type == SoundType.GameFX && SfxOn == false)
                return;

            if (clip.type == SoundType.Environmental && EnvOn == false)
                return;

            Debug.Log(string.Format("Playing audio clip: {0}", clip.name));

            // All regular sounds share the last source, and each call sets that source's volume
            // and pitch before PlayOneShot.
            AudioSource src = sources[sourceCount - 1];
            if (src == null) {
                Debug.Log("Missing source for " + clip.name);
                return;
            }

            // Set source parameters and play
            src.volume = clip.volume;
            src.pitch = clip.pitch;
            src.PlayOneShot(clip.clip);
        }

        /// <summary>
        /// Plays a "Sound Clip" asset.
        /// </summary>
        public void PlaySound(string name) {
            // Matches asset names exactly and plays every match, so duplicate names play together
            // and an unknown name plays nothing.
            for (int s = 0; s < clips.Length; s++)
                if (clips[s].name == name)
                    PlaySound(clips[s]);
        }

        /// <summary>
        /// Toggles the music or sfx settings when the appropriate button is clicked.
        /// </summary>
        public void ToggleSetting(string setting) {
            // The click is checked against the setting as it was before this toggle.
            PlaySound("MenuButton");

            switch (setting) {
                case "Music":
                    sd.ToggleSetting(setting);

                    // resume or stop the looping audio
                    if (EnvOn) {
                        // Turning music off stops both the music and the motor source, but turning
                        // it on resumes only the music and leaves the motor for a later SetMotor.
                        sources[0].Play();
                    } else {
                        sources[0].Stop();
                        sources[3].Stop();
                    }
                    break;

                case "SFX":
                    sd.ToggleSetting(setting);
                    break;

                default:
                    Debug.Log("<b>Sound setting <color=red>" + setting + "</color> not found</b>");
                    break;
            }
        }

        #endregion

        #region Advanced Sounds/Music

        /// <summary>
        /// Plays a one-shot sound clip.
        /// </summary>
        public void PlaySingle(AudioClip clip) {
            if (SfxOn == false)
                return;

            // Play on the one-shot source replaces whatever clip it was playing, unlike the
            // PlayOneShot used by PlaySound.
            sources[sourceCount - 1].clip = clip;
            sources[sourceCount - 1].Play();
        }

        /// <summary>
        /// Plays background music.
        /// </summary>
        public void PlayMusic(int id) {
            if (EnvOn == false)
                return;

            try {
                // Asking for the current id again does not restart it, and a bad id throws inside
                // the try and only logs a warning.
                if (currentMusicClip == id)
                    return;

                currentMusicClip = id;
                SimpleAudioClip clip = musicClips[id];

                // set references
                sources[0].clip = clip.clip;
                sources[0].volume = clip.volume;
                sources[0].pitch = clip.pitch;

                // play music
                sources[0].Play();
            } catch {
                Debug.LogWarning("Unable to play music. Check for missing sound clips.");
            }
        }

        /// <summary>
        /// Unlike the id overload, this always restarts source 0 and leaves currentMusicClip
        /// unchanged.
        /// </summary>
        public void PlayMusic(AudioClip clip) {
            if (EnvOn == false)
                return;

            try {
                sources[0].clip = clip;
                sources[0].Play();
            } catch {
                Debug.Log("Audio source not ready");
            }
        }

        /// <summary>
        /// Plays the fight music.
        /// </summary>
        public void PlayFightMusic(bool activate) {
            // Gated by SfxOn, so while SFX is off neither start nor stop reaches source 1.
            if (SfxOn == false)
                return;

            if (activate)
                sources[1].Play();
            else
                sources[1].Stop();
        }

        /// <summary>
        /// Plays the looping reel sound.
        /// </summary>
        public void PlayReelSound(bool activate) {
            // While EnvOn is false, the reel source is neither started nor stopped.
            if (EnvOn == false)
                return;

            if (activate)
                sources[2].Play();
            else
                sources[2].Stop();
        }

        /// <summary>
        /// Sets the motor audio looping. If async is true, the motor fades in or out over 2 seconds
        /// instead of switching on or off at once.
        /// </summary>
        public void SetMotor(bool motorOn, bool async = false) {
            // While EnvOn is false, the motor is neither started nor stopped.
            if (EnvOn == false)
                return;

            Debug.Log("Set motor as " + motorOn);

            // fancy fade effect
            if (async)
                MotorFade(motorOn, 2);

            // simple on/off
            else if (motorOn) {
                sources[3].Play();
                sources[3].volume = maxMotorVolume;
            }
            else {
                sources[3].Stop();
                sources[3].volume = 0;
            }
        }

        /// <summary>
        /// Slowly begins the looping motor music, or fades it off.
        /// </summary>
        void MotorFade(bool fadeIn, float length) {
            // Each call restarts the shared countdown; for example, a length of 2 gives 2 seconds
            // from the current frame.
            fadeTime = fadeLength = length;
            AudioSource src = sources[3];

            if (fadeIn) {
                src.Play();
                // A fade in starts silent and a fade out starts at full volume, so the first step
                // ramps from a known level.
                src.volume = 0;
            }
            else
                src.volume = maxMotorVolume;

            StartCoroutine(MotorFadeAsync(fadeIn));
        }

        IEnumerator MotorFadeAsync(bool fadeIn) {
            // Each step waits one frame, then starts the next step as a new coroutine until the
            // countdown ends.
            yield return null;

            AudioSource src = sources[3];

            // Unscaled time keeps the fade running while Time.timeScale is 0.
            fadeTime -= Time.unscaledDeltaTime;
            // With length 2 and 0.5 s elapsed, fadeTime is 1.5 and volumeDiff is 1.5 / 2 * 0.2 =
            // 0.15, so a fade in is at 0.05 and a fade out at 0.15.
            float volumeDiff = fadeTime / fadeLength * maxMotorVolume;

            // fade in/out
            src.volume = fadeIn ? maxMotorVolume - volumeDiff : volumeDiff;

            // check if fade complete
            if (fadeTime <= 0) {
                // Snaps to the end value because the last step can carry fadeTime below zero.
                fadeTime = 0;

                // stop the sound if we've faded it off
                if (fadeIn)
                    src.volume = maxMotorVolume;
                else {
                    src.volume = 0;
                    src.Stop();
                }
            }
            else
                StartCoroutine(MotorFadeAsync(fadeIn));
        }

        #endregion

        #region UI Click

        public void OnButtonClick(string name) {
            switch (name) {
                case "ToggleMusic":
                    ToggleSetting("Music");
                    break;
                case "ToggleSound":
                    ToggleSetting("SFX");
                    break;
                case "PlayGame":
                    // PlayGame switches to music clip 1; names without a case just play the click.
                    PlayMusic(1);
                    break;
                default:
                    PlaySound("MenuButton");
                    break;
            }
        }

        #endregion
    }
}
