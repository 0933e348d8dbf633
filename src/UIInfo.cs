/// <summary>
/// The views that are opened, each named after its object under "UI Root".
/// </summary>
public enum UIInfo
{
    MainMenuUIRoot,
    SettingMenuUIRoot,
    RateUsPop,
    QuitConfirmPop,
    GainSkinConfirmPop,
    BeginnerGuide,
    GameMenuUIRoot,
    ChallengeMenuUIRoot,
    SkinMenuUIRoot,
    AdjustSettingMenuUIRoot,
    PassLevelInfo
}

public enum InterfaceName
{
    MainMenu
}
