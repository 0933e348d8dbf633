/*
 * Shows a level-cleared message with alpha, scale and rotation tweens, then closes itself after a
 * countdown. Awake gives every tween the same duration. OnEnter starts a 3 s countdown, and Update
 * closes the view when it runs out.
 */
using UnityEngine;

public class PassLevelInfo : BaseView
{
    public TweenAlpha[] alphaTweener;
    public TweenScale[] scaleTweener;
    public TweenRotation[] rotateTweener;

    public UILabel infoLbl;

    public float duration = 0.5f;

    private bool mNeedToClose = false;
    private float mCloseTimer = 0f;

    void Awake()
    {
        for(int i = 0; i < alphaTweener.Length; i++)
        {
            alphaTweener[i].duration = duration;
        }
        for(int i = 0; i < scaleTweener.Length; i++)
        {
            scaleTweener[i].duration = duration;
        }
        for(int i = 0; i < rotateTweener.Length; i++)
        {
            rotateTweener[i].duration = duration;
        }
    }

    /// <summary>
    /// The countdown is set before base.OnEnter runs. SetAutoCloseOption only takes effect if it is
    /// called after this.
    /// </summary>
    public override void OnEnter(object parm, System.Action enterFinish = null)
    {
        mNeedToClose = true;
        mCloseTimer = 3f;
        base.OnEnter(parm, enterFinish);
        Play();
    }

    void Update()
    {
        if (mNeedToClose)
        {
            // Uses unscaled time, so the view still closes when Time.timeScale is 0.
            mCloseTimer -= Time.unscaledDeltaTime;
            if (mCloseTimer <= 0)
            {
                mNeedToClose = false;
                CloseUI();
            }
        }
    }

    /// <summary>
    /// Empty, so the back button cannot close this view; only the countdown closes it.
    /// </summary>
    public override void Back(object parm = null, System.Action closeFinish = null)
    {
    }

    private void Play()
    {
        for(int i = 0; i < alphaTweener.Length; i++)
        {
            // Each tween goes back to its start before playing, so a repeat shows the full
            // animation.
            alphaTweener[i].ResetToBeginning();
            alphaTweener[i].Play();
        }
        for(int i = 0; i < scaleTweener.Length; i++)
        {
            scaleTweener[i].ResetToBeginning();
            scaleTweener[i].Play();
        }
        for(int i = 0; i < rotateTweener.Length; i++)
        {
            rotateTweener[i].ResetToBeginning();
            rotateTweener[i].Play();
        }
    }

    public void SetAutoCloseOption(float closeTime)
    {
        mCloseTimer = closeTime;
    }

    /// <summary>
    /// Plays again and schedules itself to run every 2 seconds.
    /// </summary>
    public void Test()
    {
        Play();
        Invoke("Test", 2f);
    }
}
