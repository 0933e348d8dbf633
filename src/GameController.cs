using UnityEngine;

/// <summary>
/// Holds the settings in play and the games started, and starts the endless game.
/// </summary>
public class GameController : SingletonUnity<GameController>
{
    public bool MusicOn;
    public bool SoundOn;
    public bool VibrateOn;
    public int NumberOfGameCount;

    /// <summary>
    /// This code has no loading cover, so it counts as hidden once the controller has started.
    /// </summary>
    public bool isFakeLodingHided;

    /// <summary>
    /// True until the first game is started.
    /// </summary>
    public static bool IsFirstPlay
    {
        get { return PlayerPrefs.GetInt("IsFirstPlay", 1) == 1; }
        set { PlayerPrefs.SetInt("IsFirstPlay", value ? 1 : 0); }
    }

    void Awake()
    {
        MusicOn = Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.MusicOn);
        SoundOn = Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.SoundOn);
        VibrateOn = Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.ShakeOn);
    }

    void Start()
    {
        isFakeLodingHided = true;
    }

    public void StartNormalGame()
    {
        Singleton<Game>.Instance.SetGameMode(GameMode.Normal);
    }
}
