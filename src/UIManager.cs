using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens the views under "UI Root" by name, holds the UI's shared flags and sends the back key to
/// the newest view still open.
/// </summary>
public class UIManager : SingletonUnity<UIManager>
{
    public bool IsCutTo;
    public bool CanInteraction = true;
    public bool NeedShowRateUsPage;
    public bool IsRateUsPageOn;
    public bool IsDailyLoginPageOn;
    public InterfaceName CurrentInterface;

    private readonly List<BaseView> mOpenViews = new List<BaseView>();

    public BaseView ShowUI(UIInfo info)
    {
        BaseView view = GameObject.Find("UI Root").transform.Find(info.ToString()).GetComponent<BaseView>();
        mOpenViews.Remove(view);
        mOpenViews.Add(view);
        view.gameObject.SetActive(true);
        return view;
    }

    /// <summary>
    /// Shows the view and enters it; entered gets the view once it has entered.
    /// </summary>
    public void ShowUIWithEnter(UIInfo info, System.Action<BaseView, object> entered = null)
    {
        BaseView view = ShowUI(info);
        view.OnEnter(null, () =>
        {
            if (entered != null)
            {
                entered(view, null);
            }
        });
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mOpenViews.RemoveAll(view => view == null || !view.gameObject.activeSelf);
            if (mOpenViews.Count > 0)
            {
                mOpenViews[mOpenViews.Count - 1].Back();
            }
        }
    }
}
