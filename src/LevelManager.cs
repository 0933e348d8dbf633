using UnityEngine;

/// <summary>
/// The level mode's saved progress, and its start.
/// </summary>
public class LevelManager : SingletonUnity<LevelManager>
{
    public static int LevelBestScore
    {
        get { return PlayerPrefs.GetInt("LevelBestScore"); }
    }

    /// <summary>
    /// The level to play next, from 1.
    /// </summary>
    public static int CurrentLevel
    {
        get { return PlayerPrefs.GetInt("CurrentLevel", 1); }
    }

    /// <summary>
    /// The snake's length in the current level; 0 when the level sets none.
    /// </summary>
    public static int SnakeLength
    {
        get { return PlayerPrefs.GetInt("SnakeLength"); }
    }

    public void StartLevel()
    {
        Singleton<Game>.Instance.SetGameMode(GameMode.Level);
    }
}
