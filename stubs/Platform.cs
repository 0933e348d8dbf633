// Stand-in for the native store/platform bridge: it writes what it was asked.
using UnityEngine;

public static class Platform
{
    /// <summary>
    /// Opens the store's rating page.
    /// </summary>
    public static void Rating()
    {
        Debug.Log("Platform: Rating");
    }

    public static void PlatformTest()
    {
        Debug.Log("Platform: PlatformTest");
    }
}
