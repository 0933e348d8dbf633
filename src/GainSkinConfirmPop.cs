/// <summary>
/// Shows a skin the player has just gained; Confirm tells the listeners, then closes.
/// </summary>
public class GainSkinConfirmPop : BaseView
{
    public UILabel skinLabel;

    public event System.Action OnConfirm;

    public void ShowSkin(int skinID)
    {
        skinLabel.text = string.Format("Skin {0}", skinID);
    }

    public void Confirm()
    {
        if (OnConfirm != null)
        {
            OnConfirm();
        }
        CloseUI();
    }
}
