/*
 * Rate-us popup that ignores taps for BannedTime seconds after opening. While open it sets
 * UIManager.IsRateUsPageOn, which the main menu checks before showing reward popups. Rate opens
 * the platform rating and records that the player rated.
 */
using UnityEngine;

public class RateUsPop : BaseView 
{
    /// <summary>
    /// Cleared on enter; Update sets it once the countdown ends.
    /// </summary>
    public bool CanClick = false;
    private float BannedClickTimer = 0f;
    public float BannedTime = 0.4f;

	public void Quit()
    {
        if (!CanClick)
        {
            return;
        }
		SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
		CloseUI();
	}

    public override void OnExit(object parm, System.Action exitFinish = null)
    {
        base.OnExit(parm, exitFinish);
        SingletonUnity<UIManager>.Instance.IsRateUsPageOn = false;
    }

    public override void OnEnter(object parm, System.Action enterFinish = null)
    {
        base.OnEnter(parm, enterFinish);
        // Cleared again in OnExit, so the flag is true only while this popup is open.
        SingletonUnity<UIManager>.Instance.IsRateUsPageOn = true;
        CanClick = false;
        BannedClickTimer = BannedTime;
    }

    void Update()
    {
        if (!CanClick)
        {
            BannedClickTimer -= Time.deltaTime;
            if (BannedClickTimer <= 0f)
            {
                CanClick = true;
            }
        }
    }

    public void Rate()
    {
        if (!CanClick)
        {
            return;
        }
        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        Platform.Rating();
        // Marks the rate request as answered before the popup closes.
        SingletonUnity<GameStatistics>.Instance.ChangeRateState(true);
        CloseUI();
    }
}
