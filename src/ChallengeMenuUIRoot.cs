/// <summary>
/// The challenge menu, a scroll list; back returns to the main menu.
/// </summary>
public class ChallengeMenuUIRoot : BaseView
{
    public UIScrollView scrollView;

    public void ResetScrollViewPosition()
    {
        scrollView.ResetPosition();
    }

    public override void Back(object parm = null, System.Action closeFinish = null)
    {
        CloseUI(() => SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.MainMenuUIRoot));
    }
}
