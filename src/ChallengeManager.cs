using UnityEngine;

/// <summary>
/// The challenges, each unlocked by passing a level. Playing them is not in this code.
/// </summary>
public class ChallengeManager : SingletonUnity<ChallengeManager>
{
    private readonly int[] mUnlockLevels = { 3, 8, 15 };

    /// <summary>
    /// True when a challenge is unlocked and not saved as done.
    /// </summary>
    public bool NeedNotice()
    {
        for (int i = 0; i < mUnlockLevels.Length; i++)
        {
            if (LevelManager.CurrentLevel > mUnlockLevels[i] && PlayerPrefs.GetInt("ChallengeDone" + i) == 0)
            {
                return true;
            }
        }
        return false;
    }
}
