using UnityEngine;

/// <summary>
/// The player's settings and the edition bought, kept in PlayerPrefs. Editions are tiers, so each
/// check holds for every edition above the one it names.
/// </summary>
public class GameData {

    #region Variables

    /// <summary>
    /// Created eagerly, so the saved values load the first time GameData is touched.
    /// </summary>
    public static readonly GameData instance = new GameData();
    public bool basicInfoLoaded;

    /// <summary>
    /// Set by Load when the player saved settings earlier, so GameDataMgr's defaults do not replace
    /// them.
    /// </summary>
    public bool userSettingsLoaded;

    bool leaderboards;

    #endregion

    #region Properties

    public string GameTitle { get; private set; }
    public string UserInitials { get; private set; }
    public bool DevMode { get; private set; }

    /// <summary>
    /// The opt-in is written as soon as it changes, so game start can sign the player in again.
    /// </summary>
    public bool Leaderboards {
        get { return leaderboards; }
        set {
            leaderboards = value;
            PlayerPrefs.SetInt("Leaderboards", value ? 1 : 0);
        }
    }

    public Editions PremiumType { get; private set; }

    public bool Premium { get { return PremiumType > Editions.Standard; } }
    public bool AdFree { get { return PremiumType >= Editions.Sponsored; } }
    public bool Unlocked { get { return PremiumType >= Editions.Unlocked; } }

    #endregion

    #region Constructor

    private GameData() {
        Load();
    }

    #endregion

    #region Methods

    /// <summary>
    /// The leaderboards opt-in and the edition are written when they change, not here.
    /// </summary>
    public void Save() {
        PlayerPrefs.SetString("UserInitials", UserInitials);
        PlayerPrefs.SetInt("DevMode", DevMode ? 1 : 0);
        PlayerPrefs.SetInt("QualityLevel", QualitySettings.GetQualityLevel());
        Debug.Log(string.Format("Saving user settings: initials={0}, dev={1}", UserInitials, DevMode));
    }

    void Load() {
        if (PlayerPrefs.HasKey("UserInitials")) {
            UserInitials = PlayerPrefs.GetString("UserInitials");
            DevMode = PlayerPrefs.GetInt("DevMode") == 1;
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualityLevel"));
            userSettingsLoaded = true;
        }
        // A missing key reads as 0: leaderboards off and the Standard edition.
        leaderboards = PlayerPrefs.GetInt("Leaderboards") == 1;
        PremiumType = (Editions)PlayerPrefs.GetInt("Edition");
    }

    public void SetGameData() {
        GameTitle = Application.productName;
    }

    /// <summary>
    /// Changes the value in memory only; call Save to keep it.
    /// </summary>
    public void SetInitials(string initials) {
        UserInitials = initials;
    }

    public void SetUserSettings(bool devMode) {
        DevMode = devMode;
    }

    public void ActivatePremium(Editions edition) {
        PremiumType = edition;
        PlayerPrefs.SetInt("Edition", (int)edition);
        Debug.Log("Premium edition activated: " + edition);
    }

    /// <summary>
    /// Every valid toggle saves right away. Quality moves to the next level, wrapping to the first.
    /// </summary>
    public void ToggleSetting(string setting) {
        switch (setting) {
            case "DevMode":
                DevMode = !DevMode;
                Debug.Log(string.Format("{0} set to {1}", setting, DevMode));
                Save();
                break;
            case "Quality":
                int level = (QualitySettings.GetQualityLevel() + 1) % QualitySettings.names.Length;
                QualitySettings.SetQualityLevel(level);
                Debug.Log(string.Format("{0} set to {1}", setting, level));
                Save();
                break;
            default:
                Debug.Log(string.Format("Setting {0} not found", setting));
                break;
        }
    }

    #endregion
}
