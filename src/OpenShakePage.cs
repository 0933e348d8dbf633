/*
 * Gives a page a short scale pop each time it is shown. One DOTween sequence is built once in
 * Awake. It goes to 1.1× over 0.1 s, then to 0.85× over 0.14 s, then back to normal over 0.1 s,
 * for 0.34 s in all. The sequence is kept paused so it can restart on every enable.
 */
using UnityEngine;
using DG.Tweening;

public class OpenShakePage : MonoBehaviour {
    private Sequence shakeSeq;
    public Vector3 normalScale = Vector3.one;
    public Vector3 maxScale = Vector3.one * 1.1f;
    public Vector3 minScale = Vector3.one * 0.85f;

    void Awake()
    {
        shakeSeq = DOTween.Sequence().Append(transform.DOScale(maxScale, 0.1f))
                                     .Append(transform.DOScale(minScale, 0.14f))
                                     .Append(transform.DOScale(normalScale, 0.1f));
        // Auto-kill is off, so the sequence survives finishing and can be restarted.
        shakeSeq.SetAutoKill(false);
        shakeSeq.Pause();
    }

    private void OnEnable() {
        // Resets the scale first, so a pop cut short by OnDisable starts again from normal size.
        transform.localScale = normalScale;
        shakeSeq.Restart(true);
    }

    private void OnDisable()
    {
        shakeSeq.Pause();
    }    

    // Auto-kill is off, so the sequence is killed with the object.
    private void OnDestroy()
    {
        shakeSeq.Kill();
    }
}
