// Stand-in for the NGUI widget library: only the members that the game's scripts call. Widgets hold
// their state; layout and drawing belong to the renderer and are not rebuilt.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public enum AnchorUpdate
    {
        OnEnable,
        OnUpdate
    }

    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;
}

public class UIWidget : UIRect
{
    public int width = 100;
    public GameObject anchorTarget;
    public int[] anchorOffsets;

    /// <summary>
    /// Anchors all four sides to the target, with these offsets.
    /// </summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        anchorTarget = go;
        anchorOffsets = new[] { left, bottom, right, top };
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIProgressBar : MonoBehaviour
{
    private float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}

/// <summary>
/// Notifies onChange once when it starts, with the value it holds then, and after that whenever
/// its value changes. UIToggle.current is the toggle that notifies, during the call.
/// </summary>
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public System.Action onChange;
    private bool mValue;

    public bool value
    {
        get { return mValue; }
        set
        {
            bool changed = mValue != value;
            mValue = value;
            if (changed && mStarted)
            {
                Notify();
            }
        }
    }

    void Start()
    {
        Notify();
    }

    private void Notify()
    {
        UIToggle last = current;
        current = this;
        if (onChange != null)
        {
            onChange();
        }
        current = last;
    }
}

/// <summary>
/// Moves its factor between 0 and 1 over duration while it plays, and applies it.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    private float mFactor;
    private bool mForward = true;
    private bool mPlaying;

    public void Play()
    {
        PlayForward();
    }

    public void PlayForward()
    {
        mForward = true;
        mPlaying = true;
    }

    public void PlayReverse()
    {
        mForward = false;
        mPlaying = true;
    }

    public void ResetToBeginning()
    {
        mFactor = mForward ? 0f : 1f;
        OnUpdate(mFactor);
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + (mForward ? step : -step));
        OnUpdate(mFactor);
        mPlaying = mForward ? mFactor < 1f : mFactor > 0f;
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value = 1f;

    protected override void OnUpdate(float factor)
    {
        value = from + (to - from) * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localEulerAngles = from + (to - from) * factor;
    }
}

/// <summary>
/// Moves the object from one transform's position to another's.
/// </summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from.localPosition + (to.localPosition - from.localPosition) * factor;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}

public static class UICamera
{
    public static System.Action onScreenResize;
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// Scrolls the content back to its start.
    /// </summary>
    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}
