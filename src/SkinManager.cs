using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The snake's skins: some are bought with points, some are earned by passing a level.
/// </summary>
public class SkinManager : SingletonUnity<SkinManager>
{
    /// <summary>
    /// Skins bought with points: id and price.
    /// </summary>
    private readonly int[,] mPointSkins = { { 1, 100 }, { 2, 300 }, { 3, 800 } };

    /// <summary>
    /// Skins earned by passing a level: id and level.
    /// </summary>
    private readonly int[,] mLevelSkins = { { 4, 5 }, { 5, 10 }, { 6, 20 } };

    /// <summary>
    /// Earned skins that the player has not been shown yet, oldest first.
    /// </summary>
    public List<int> NeedToShowSkinItem = new List<int>();

    /// <summary>
    /// Gives every earned skin whose level is passed and that is not held yet, and queues it.
    /// </summary>
    public void UpdateAchievementSkinItem()
    {
        for (int i = 0; i < mLevelSkins.GetLength(0); i++)
        {
            int id = mLevelSkins[i, 0];
            if (LevelManager.CurrentLevel > mLevelSkins[i, 1] && !IsHeld(id))
            {
                PlayerPrefs.SetInt("Skin" + id, 1);
                NeedToShowSkinItem.Add(id);
            }
        }
    }

    /// <summary>
    /// True when the points buy a skin that is not held.
    /// </summary>
    public bool AnySkinNeedNotice()
    {
        for (int i = 0; i < mPointSkins.GetLength(0); i++)
        {
            if (!IsHeld(mPointSkins[i, 0]) && mPointSkins[i, 1] <= PointManager.GamePoint)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsHeld(int id)
    {
        return PlayerPrefs.GetInt("Skin" + id) == 1;
    }
}
