/*
 * Opens the main menu, with its enter step, when the scene starts.
 */
using UnityEngine;

public class ScreenController : MonoBehaviour
{
    void Start()
    {
        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.MainMenuUIRoot);
    }
}
