/*
 * Scales a landscape UI to the screen's aspect, at 0.6 × width/height, capped at 1. Example:
 * 1920×1080 gives 1.07, so 1; 1280×1024 gives 0.75.
 */
using UnityEngine;

public class ScaleUILandscape : MonoBehaviour
{
    void Awake()
    {
        transform.localScale = Vector3.one * Mathf.Clamp01((float)Screen.width / Screen.height * 0.6f);
        // Follows later resizes; OnDestroy removes the handler.
        UICamera.onScreenResize += ScreenSizeChanged;
    }

    void OnDestroy()
    {
        UICamera.onScreenResize -= ScreenSizeChanged;
    }

    void ScreenSizeChanged()
    {
        transform.localScale = Vector3.one * Mathf.Clamp01((float)Screen.width / Screen.height * 0.6f);
    }
}
