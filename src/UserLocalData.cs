using UnityEngine;

public enum UserLocalDataType
{
    MusicOn,
    SoundOn,
    ShakeOn
}

/// <summary>
/// The player's saved settings and endless best score.
/// </summary>
public class UserLocalData
{
    /// <summary>
    /// A setting is on until it is set.
    /// </summary>
    public bool GetSetting(UserLocalDataType setting)
    {
        return PlayerPrefs.GetInt(setting.ToString(), 1) == 1;
    }

    public void SetSetting(UserLocalDataType setting, bool isOpen)
    {
        PlayerPrefs.SetInt(setting.ToString(), isOpen ? 1 : 0);
    }

    public int GetBestScore()
    {
        return PlayerPrefs.GetInt("BestScore");
    }
}
