/*
 * Confirmation popup: Quit exits the application, Cancle closes the popup; both play a click.
 */
using UnityEngine;

public class QuitConfirmPop : BaseView 
{
    public void Quit()
    {
        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        Application.Quit();
    }

    public void Cancle()
    {
        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        CloseUI();
    }
}
