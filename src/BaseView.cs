using UnityEngine;

/// <summary>
/// A view of the UI: entered when it opens, and hidden when it exits.
/// </summary>
public class BaseView : MonoBehaviour
{
    public virtual void OnEnter(object parm, System.Action enterFinish = null)
    {
        if (enterFinish != null)
        {
            enterFinish();
        }
    }

    public virtual void OnExit(object parm, System.Action exitFinish = null)
    {
        gameObject.SetActive(false);
        if (exitFinish != null)
        {
            exitFinish();
        }
    }

    /// <summary>
    /// The back key closes the view unless the view says otherwise.
    /// </summary>
    public virtual void Back(object parm = null, System.Action closeFinish = null)
    {
        CloseUI(closeFinish);
    }

    public void CloseUI(System.Action closeFinish = null)
    {
        OnExit(null, closeFinish);
    }
}
