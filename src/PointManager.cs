using UnityEngine;

/// <summary>
/// The points the player has saved up.
/// </summary>
public static class PointManager
{
    public static int GamePoint
    {
        get { return PlayerPrefs.GetInt("GamePoint"); }
    }
}
