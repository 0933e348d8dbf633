using UnityEngine;

/// <summary>
/// The day of the player's last login, saved.
/// </summary>
public class LoginManager : SingletonUnity<LoginManager>
{
    private static string Today
    {
        get { return System.DateTime.Today.ToString("yyyy-MM-dd"); }
    }

    public bool IsFirstLoginToday()
    {
        return PlayerPrefs.GetString("LoginDay") != Today;
    }

    public void LoginToday()
    {
        PlayerPrefs.SetString("LoginDay", Today);
    }
}
