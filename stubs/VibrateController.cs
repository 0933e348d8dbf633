// Stand-in for the device's vibration: it writes what it was asked.
using UnityEngine;

public class VibrateController : MonoBehaviour
{
    public void LightVibrate()
    {
        Debug.Log("Vibrate: light");
    }
}
