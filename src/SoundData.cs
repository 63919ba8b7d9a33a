/*
 * Holds the music (EnvOn) and SFX flags in a single instance created on first use, and its
 * constructor loads them from PlayerPrefs. Save writes both flags as a JSON object under the
 * SoundSettings key, and Load reads them back. ToggleSetting flips one flag using the same names
 * AudioController passes and saves at once.
 */
using MiniJSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundData {

    #region Variables

    public static readonly SoundData instance = new SoundData();
    public bool settingsLoaded;

    #endregion

    #region Properties

    public bool EnvOn { get; set; }
    public bool SfxOn { get; set; }

    #endregion

    #region Constructor

    /// <summary>
    /// Private, so instance is the only object, and loading happens before any caller can read the
    /// flags.
    /// </summary>
    private SoundData() {
        Load();
    }

    #endregion

    #region Methods

    public void Save() {
        Dictionary<string, object> dict = new Dictionary<string, object> {
            { "music", EnvOn },
            { "sfx", SfxOn }
        };

        string serial = Json.Serialize(dict);
        Debug.Log("Saving sound settings: " + serial);

        // The stored JSON looks like {"music":true,"sfx":false}, with music standing for EnvOn.
        PlayerPrefs.SetString("SoundSettings", serial);
    }

    public void Load() {
        if (PlayerPrefs.HasKey("SoundSettings")) {
            string rawData = PlayerPrefs.GetString("SoundSettings");
            Debug.Log("<b>Sound Settings:</b> " + rawData);

            Dictionary<string, object> dict = Json.Deserialize(rawData) as Dictionary<string, object>;
            // Both keys must be present, as Save writes them; a missing key throws from the
            // dictionary indexer.
            EnvOn = Convert.ToBoolean(dict["music"]);
            SfxOn = Convert.ToBoolean(dict["sfx"]);
            settingsLoaded = true;
            Debug.Log(string.Format("Data loaded from PlayerPrefs: music={0}, sfx={1}", EnvOn.ToString(), SfxOn.ToString()));
        }
        else {
            // With nothing saved, both flags default to on and settingsLoaded stays false.
            EnvOn = SfxOn = true;
            Debug.Log("Saved sound settings not found. Using default.");
        }
    }

    /// <summary>
    /// Does not call Save, so these values persist only when a later toggle saves them.
    /// </summary>
    public void SetUserSettings(bool envOn, bool sfxOn) {
        EnvOn = envOn;
        SfxOn = sfxOn;
    }

    public void ToggleSetting(string setting) {
        switch (setting) {
            // The case names match the strings AudioController.ToggleSetting passes.
            case "Music":
                EnvOn = !EnvOn;
                Debug.Log(string.Format("{0} set to {1}", setting, EnvOn));
                Save();
                break;
            case "SFX":
                SfxOn = !SfxOn;
                Debug.Log(string.Format("{0} set to {1}", setting, SfxOn));
                Save();
                break;
            default:
                Debug.Log(string.Format("Setting {0} not found", setting));
                break;
        }
    }

    #endregion
}
