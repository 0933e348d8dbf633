using UnityEngine;

/// <summary>
/// Saved counts about the player: the rate requests and whether the player rated.
/// </summary>
public class GameStatistics : SingletonUnity<GameStatistics>
{
    public void AddRateNumberLevel()
    {
        PlayerPrefs.SetInt("RateNumberLevel", PlayerPrefs.GetInt("RateNumberLevel") + 1);
    }

    public void ChangeRateState(bool isRated)
    {
        PlayerPrefs.SetInt("RateState", isRated ? 1 : 0);
    }
}
