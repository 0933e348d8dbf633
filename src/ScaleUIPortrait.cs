/*
 * Scales a portrait UI to width/height × 16/9, capped at 1, at load and on every resize. Example:
 * 1125×2436 gives about 0.82. Listeners to OnScaleChange get the new scale on resize only.
 */
using UnityEngine;
using System;

public class ScaleUIPortrait : MonoBehaviour 
{
    /// <summary>
    /// Raised with the clamped scale after each resize, never from Awake.
    /// </summary>
    public event Action<float> OnScaleChange;

	void Awake()
    {
        transform.localScale = Vector3.one * Mathf.Clamp01((float)Screen.width / Screen.height * 1.7777778f);
        UICamera.onScreenResize += ScreenSizeChanged;
	}

    void OnDestroy()
    {
        UICamera.onScreenResize -= ScreenSizeChanged;
    }

    void ScreenSizeChanged()
    {
        float factor = (float)Screen.width / Screen.height * 1.7777778f;
        transform.localScale = Vector3.one * Mathf.Clamp01(factor);
        if (OnScaleChange != null)
        {
            OnScaleChange(Mathf.Clamp01(factor));
        }
    }
}
