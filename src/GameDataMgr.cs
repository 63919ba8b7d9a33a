/*
 * Sets up the shared game, sound and tournament data on Start. Basic data and default user
 * settings are applied once per GameData lifetime, guarded by GameData's loaded flags. Tournament
 * defaults are set one frame later by a coroutine.
 */
using Garsara.Gameplay;
using System.Collections;
using UnityEngine;

public class GameDataMgr : MonoBehaviour {

    #region Variables

    GameData data;
    SoundData sounds;
    TournamentData tData;

    public bool envSoundsOn;
    public bool sfxOn;
    public bool devMode;
    public string defaultInitials = "Joe Bassman";

    public float lineStrength = 20;

    #endregion

    #region Built-Ins

    void Start() {
        data = GameData.instance;
        sounds = SoundData.instance;
        tData = TournamentData.instance;

        LoadInfo();
    }

    #endregion

    #region Methods

    // Use this for initializing game data
    public void LoadInfo() {
        SetBasicInfo();
        SetUserSettings();
        StartCoroutine(SetTournamentInfo());
    }

    void SetBasicInfo() {
        // The flag keeps a later run of LoadInfo, from this or another instance, from repeating
        // this setup.
        if (!data.basicInfoLoaded) {
            data.SetGameData();
            data.basicInfoLoaded = true;
            Debug.Log(string.Format("{0} v{1} loaded on {2}", Application.productName, Application.version, Application.platform.ToString()));
        }
    }

    void SetUserSettings() {
        if (!data.userSettingsLoaded) {
            // Basic info is set first, then initials and user settings, following the order in
            // LoadInfo.
            data.SetInitials(defaultInitials);
            data.SetUserSettings(devMode);

            data.userSettingsLoaded = true;
            // envSoundsOn and sfxOn are read only for this log; SoundData keeps its own flags.
            Debug.Log(string.Format("Using default user settings: music={0}, sfx={1}, dev={2}", envSoundsOn, sfxOn, devMode));
        }
    }

    IEnumerator SetTournamentInfo() {
        // Waits one frame before setting tournament defaults.
        yield return null;
        tData.SetDefaults(0f);
    }

    #endregion
}
