/*
 * Drives the example's menu scene through Program and checks what the scene's views, singletons
 * and saved PlayerPrefs show afterwards. Console output goes to a StringWriter for each test, so
 * lines the stubs print ("Sound:", "Platform:", "Vibrate:", "Flurry:", "Warning:") can be counted
 * as side effects. Each test calls Start first: it clears and refills PlayerPrefs, loads the
 * scene, optionally edits a view before the first frame, runs 0.05 seconds and clears the captured
 * output. From then on, lines counted by Lines are only those the test's own steps caused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the example's scene with the given saved data and drives it as the program does.
/// </summary>
public class MenuTests : IDisposable
{
    /// <summary>
    /// Console.Out is captured before the constructor redirects it, so Dispose can put the real
    /// writer back after each test.
    /// </summary>
    private readonly TextWriter mConsole = Console.Out;
    private readonly StringWriter mOutput = new StringWriter();

    public MenuTests()
    {
        Console.SetOut(mOutput);
    }

    public void Dispose()
    {
        Console.SetOut(mConsole);
    }

    /// <summary>
    /// DeleteAll comes first because PlayerPrefs.txt outlives a test, and saved values from an
    /// earlier test would leak in. saved is split on spaces and then '=', so a value cannot hold a
    /// space, and a word without '=' throws at pair[1]. beforeStart runs after Load but before the
    /// first frame, so its changes are in place when the scripts start.
    /// </summary>
    private MainMenuUIRoot Start(string saved = "", Action<MainMenuUIRoot> beforeStart = null)
    {
        PlayerPrefs.DeleteAll();
        foreach (string[] pair in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
        {
            PlayerPrefs.SetString(pair[0], pair[1]);
        }
        Screen.SetResolution(1080, 1920, false);
        Program.Load();
        MainMenuUIRoot menu = Program.View<MainMenuUIRoot>();
        beforeStart?.Invoke(menu);
        Program.Run("wait 0.05");
        mOutput.GetStringBuilder().Clear();
        return menu;
    }

    /// <summary>
    /// Splitting on '\n' alone can leave a trailing '\r' on each line; StartsWith does not mind it,
    /// but exact comparisons need TrimEnd.
    /// </summary>
    private string[] Lines(string start)
    {
        return mOutput.ToString().Split('\n').Where(line => line.StartsWith(start)).ToArray();
    }

    private static bool Open(string view)
    {
        return GameObject.Find(view) != null;
    }

    private static (int scene, int length) SceneAndSnake()
    {
        return (SingletonUnity<SceneManager>.Instance.CurrentSceneID, SingletonUnity<SnakeManager>.Instance.MainSnake.Length);
    }

    private static bool MusicPlays()
    {
        return SingletonUnity<Audio.AudioManager>.Instance.BGSource.isPlaying;
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void StartShowsSavedDataCentredAndMusicWhenOn(int musicOn, bool plays)
    {
        // The widths are set in beforeStart so the menu's start-up placement already uses 60 and
        // 40 when it positions the two widgets.
        MainMenuUIRoot menu = Start("LevelBestScore=57 BestScore=300 CurrentLevel=12 GamePoint=130 MusicOn=" + musicOn, m =>
        {
            m.levelBestScore.width = 60;
            m.levelModeBestSpr.width = 40;
        });
        Assert.Equal(new[] { "57", "57", "300", "12", "130" },
            new[] { menu.BestScoreText.text, menu.levelBestScore.text, menu.endlessBestScore.text, menu.levelInfo.text, menu.pointCountLabel.text });
        Assert.Equal((30f, -40f), (menu.levelBestScore.transform.localPosition.x, menu.levelModeBestSpr.transform.localPosition.x));
        Assert.Equal(plays, MusicPlays());
    }

    [Fact]
    public void ModeToggleSwitchesToEndlessAndBack()
    {
        // SnakeLength=7 is saved, so endless mode is expected to show scene 2 with length 4, and
        // switching back to level mode gives scene 1 with the saved 7. Each of the two switches
        // plays SwitchClip once.
        MainMenuUIRoot menu = Start("LevelBestScore=57 BestScore=300 SnakeLength=7");
        Program.Run("click MainMenuUIRoot.ModeToggleChange");
        Assert.Equal(("SVB_UI_anNiuHuang", "300", false, (2, 4)), (menu.modeChangeButtonSpr.spriteName, menu.BestScoreText.text, menu.modeToggle.value, SceneAndSnake()));
        Program.Run("click MainMenuUIRoot.ModeToggleChange");
        Assert.Equal(("SVB_UI_anNiuLv", "57", true, (1, 7)), (menu.modeChangeButtonSpr.spriteName, menu.BestScoreText.text, menu.modeToggle.value, SceneAndSnake()));
        Assert.Equal(2, Lines("Sound: SwitchClip").Length);
    }

    [Fact]
    public void ModeButtonsSetModeAndLevelLengthFallsBackToDefault()
    {
        MainMenuUIRoot menu = Start();
        Program.Run("click MainMenuUIRoot.EndlessModeCheck");
        Assert.Equal((false, 2), (menu.modeToggle.value, SceneAndSnake().scene));
        // Nothing saved SnakeLength in this test, so the 99 set here is not kept: level mode is
        // expected to come back with length 4.
        SingletonUnity<SnakeManager>.Instance.MainSnake.Length = 99;
        Program.Run("click MainMenuUIRoot.LevelModeButtonCheck");
        Assert.Equal((true, (1, 4)), (menu.modeToggle.value, SceneAndSnake()));
    }

    [Fact]
    public void FirstTapSlidesOutThenOpensBeginnerGuide()
    {
        MainMenuUIRoot menu = Start();
        // from is set to 0 so the fade has a range to be caught in. 0.1 seconds after the tap, the
        // value must lie strictly inside it while the menu is still open. By 0.25 seconds the menu
        // must be closed.
        TweenAlpha slide = (TweenAlpha)menu.tweeners[0];
        slide.from = 0f;
        Program.Run("wait 0.5");
        // Normal is set before the tap to show that a first play opens the guide in Level mode
        // whatever mode was chosen.
        Singleton<Game>.Instance.SetGameMode(GameMode.Normal);
        Program.Run("tap");
        Program.Run("wait 0.1");
        Assert.True(Open("MainMenuUIRoot"));
        Assert.InRange(slide.value, 0.01f, 0.99f);
        Program.Run("wait 0.15");
        Assert.Equal((false, true, true, GameMode.Level, false),
            (Open("MainMenuUIRoot"), Open("BeginnerGuide"), Open("GameMenuUIRoot"), Singleton<Game>.Instance.Mode, GameController.IsFirstPlay));
    }

    [Fact]
    public void LaterTapsStartChosenModeAndGameCountStopsAtThree()
    {
        MainMenuUIRoot menu = Start("IsFirstPlay=0");
        Program.Run("click MainMenuUIRoot.EndlessModeCheck");
        Singleton<Game>.Instance.SetGameMode(GameMode.Level);
        Program.Run("tap");
        Program.Run("wait 0.3");
        Assert.Equal((GameMode.Normal, false, true), (Singleton<Game>.Instance.Mode, Open("BeginnerGuide"), Open("GameMenuUIRoot")));
        menu.LevelModeButtonCheck();
        // StartGame is called four times, but the count is expected to stop at 3.
        for (int i = 0; i < 4; i++)
        {
            menu.StartGame();
        }
        Assert.Equal((GameMode.Level, 3), (Singleton<Game>.Instance.Mode, SingletonUnity<GameController>.Instance.NumberOfGameCount));
    }

    [Theory]
    [InlineData(130, "125-149")]
    [InlineData(500, "500+")]
    public void FirstReentryOfNewDayRecordsPointRange(int points, string range)
    {
        Start("GamePoint=" + points);
        Program.Run("click MainMenuUIRoot.ToSkinMenu");
        Assert.Empty(Lines("Flurry"));
        // The first return to the main menu is not expected to record anything. After the second
        // return, exactly one line is expected, giving the range the saved total falls in: 130
        // falls in 125-149, and 500 falls in 500+.
        Program.Run("back");
        Program.Run("click MainMenuUIRoot.ToChallengeMenu");
        Program.Run("back");
        // TrimEnd drops a '\r' that Lines can leave on Windows.
        Assert.Equal(new[] { "Flurry: Resource_Point " + range }, Lines("Flurry").Select(line => line.TrimEnd()));
    }

    [Fact]
    public void NoticesShowWhenDueAndShakeEveryOneToThreeSeconds()
    {
        MainMenuUIRoot menu = Start();
        Assert.Equal((false, false), (menu.SkinNoticeGO.activeSelf, menu.ChallengeNoticeGO.activeSelf));
        // With no saved data, both notices are hidden. With GamePoint=100 and CurrentLevel=4, both
        // must show and shake.
        menu = Start("GamePoint=100 CurrentLevel=4");
        int skinShaking = 0;
        int challengeShaking = 0;
        // A frame counts as shaking when a notice's x scale is not 1. The 31 to 125 bounds over
        // 240 frames leave room for the random gaps between shakes.
        for (int i = 0; i < 240; i++)
        {
            Engine.Frame(Program.FrameTime);
            skinShaking += menu.SkinNoticeGO.transform.localScale.x != 1f ? 1 : 0;
            challengeShaking += menu.ChallengeNoticeGO.transform.localScale.x != 1f ? 1 : 0;
        }
        Assert.InRange(skinShaking, 31, 125);
        Assert.InRange(challengeShaking, 31, 125);
    }

    [Fact]
    public void EarnedSkinsComeUpOnePopupAtATime()
    {
        Start("CurrentLevel=12");
        GainSkinConfirmPop pop = Program.View<GainSkinConfirmPop>();
        Program.Run("wait 0.5");
        // CurrentLevel=12 is expected to earn two skins. Each Confirm replaces the shown skin with
        // the next one in the same popup and closes it after the last.
        Assert.Equal((true, "Skin 4"), (Open("GainSkinConfirmPop"), pop.skinLabel.text));
        Program.Run("click GainSkinConfirmPop.Confirm");
        Assert.Equal((true, "Skin 5"), (Open("GainSkinConfirmPop"), pop.skinLabel.text));
        Program.Run("click GainSkinConfirmPop.Confirm");
        Assert.False(Open("GainSkinConfirmPop"));
    }

    [Fact]
    public void RatePopupBansEarlyClicksRatesClosesAndHoldsGainedSkins()
    {
        // The hook sets the flag before the first frame, so the rate popup opens at start. It must
        // hold back the earned-skin popup, which appears only once the rate popup closes.
        Start("CurrentLevel=6", m => SingletonUnity<UIManager>.Instance.NeedShowRateUsPage = true);
        Assert.Equal((true, false, 1), (Open("RateUsPop"), Open("GainSkinConfirmPop"), PlayerPrefs.GetInt("RateNumberLevel")));
        // A click in the first moment after opening is ignored; the popup stays open and nothing
        // is rated.
        Program.Run("click RateUsPop.Rate");
        Assert.True(Open("RateUsPop"));
        Program.Run("wait 0.4");
        Program.Run("click RateUsPop.Rate");
        Assert.Equal((false, true, 1, 1), (Open("RateUsPop"), Open("GainSkinConfirmPop"), PlayerPrefs.GetInt("RateState"), Lines("Platform: Rating").Length));
        // The popup is shown again. Quit must close it without a second call to Platform, so the
        // total number of Platform lines stays at 1.
        SingletonUnity<UIManager>.Instance.NeedShowRateUsPage = true;
        Program.Run("wait 0.5");
        Program.Run("click RateUsPop.Quit");
        Assert.Equal((false, 1), (Open("RateUsPop"), Lines("Platform").Length));
    }

    [Fact]
    public void SettingsPopupLoadsAndSavesSettings()
    {
        Start("MusicOn=0");
        SettingMenuUIRoot setting = Program.View<SettingMenuUIRoot>();
        Program.Run("click MainMenuUIRoot.SettingToggleClick");
        Program.Run("wait 0.1");
        // Opening the popup is expected to play one sound. Its toggles must show the saved
        // MusicOn=0 and the default on state of the other two.
        Assert.Equal((false, true, true, 1), (setting.MusicToggle.value, setting.SoundToggle.value, setting.ShakeToggle.value, Lines("Sound").Length));
        Program.Run("toggle SettingMenuUIRoot.MusicToggle");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("MusicOn"), MusicPlays()));
        Program.Run("toggle SettingMenuUIRoot.MusicToggle");
        Program.Run("toggle SettingMenuUIRoot.ShakeToggle");
        // With shake switched off, no vibration is printed.
        Assert.Equal((0, false, 0, 0), (PlayerPrefs.GetInt("MusicOn"), MusicPlays(), PlayerPrefs.GetInt("ShakeOn"), Lines("Vibrate").Length));
        Program.Run("toggle SettingMenuUIRoot.ShakeToggle");
        Program.Run("toggle SettingMenuUIRoot.SoundToggle");
        Program.Run("click SettingMenuUIRoot.Quit");
        // Switching shake back on gives the one vibration, and turning sound off saves SoundOn=0.
        Assert.Equal((1, 0, 5, false), (Lines("Vibrate").Length, PlayerPrefs.GetInt("SoundOn"), Lines("Sound").Length, Open("SettingMenuUIRoot")));
    }

    [Fact]
    public void MainMenuSettingHandlersSkipTheToggleFirstNotification()
    {
        MainMenuUIRoot menu = Start();
        // Each toggle is made with its handler already attached. The first frame then delivers the
        // toggle's first notification, which the handlers must ignore: all three settings stay 0
        // and the music keeps playing.
        Func<Action, UIToggle> toggle = handler =>
        {
            UIToggle made = new GameObject("Toggle").AddComponent<UIToggle>();
            made.onChange += handler;
            return made;
        };
        UIToggle music = toggle(menu.MusicSettingChange);
        UIToggle shake = toggle(menu.ShakeSettingChange);
        UIToggle sound = toggle(menu.SoundSettingChange);
        Engine.Frame(Program.FrameTime);
        Assert.Equal(("0 0 0", true, 0), (string.Join(" ", PlayerPrefs.GetInt("MusicOn"), PlayerPrefs.GetInt("ShakeOn"), PlayerPrefs.GetInt("SoundOn")), MusicPlays(), Lines("Sound").Length));
        // Only the changes after that first notification count. Shake on vibrates once, and music
        // on then off leaves the music stopped.
        shake.value = true;
        sound.value = true;
        music.value = true;
        music.value = false;
        Assert.Equal((false, 1, 3), (MusicPlays(), Lines("Vibrate").Length, Lines("Sound").Length));
    }

    [Fact]
    public void BackAsksToQuitAndClosesPopups()
    {
        Start();
        Program.Run("back");
        Assert.True(Open("QuitConfirmPop"));
        Program.Run("click QuitConfirmPop.Cancle");
        Assert.False(Open("QuitConfirmPop"));
        // Back opens the quit popup and back again closes it, without quitting.
        Program.Run("back");
        Program.Run("back");
        Assert.Equal((false, true, false), (Open("QuitConfirmPop"), Open("MainMenuUIRoot"), Engine.HasQuit));
        Program.Run("back");
        Program.Run("click QuitConfirmPop.Quit");
        Assert.True(Engine.HasQuit);
    }

    [Theory]
    [InlineData("ToSkinMenu", "SkinMenuUIRoot")]
    [InlineData("ToChallengeMenu", "ChallengeMenuUIRoot")]
    public void SkinAndChallengeMenusOpenResetAndGoBack(string button, string view)
    {
        Start();
        // GameObject.Find does not find inactive objects, so the inactive menu is reached through
        // Transform.Find from the active UI Root. Transform.Find finds inactive children too.
        Transform scroll = GameObject.Find("UI Root").transform.Find(view).Find("scrollView");
        scroll.localPosition = new Vector3(0f, -300f, 0f);
        Program.Run("click MainMenuUIRoot." + button);
        Assert.Equal((false, true, 0f), (Open("MainMenuUIRoot"), Open(view), scroll.localPosition.y));
        Program.Run("back");
        Assert.Equal((true, false), (Open("MainMenuUIRoot"), Open(view)));
    }

    [Fact]
    public void AdjustViewAndPlatformTestButton()
    {
        Start();
        Program.Run("click MainMenuUIRoot.ShowAdjust");
        Program.Run("click MainMenuUIRoot.PlatformTest");
        Assert.Equal((true, 1), (Open("AdjustSettingMenuUIRoot"), Lines("Platform: PlatformTest").Length));
    }

    [Fact]
    public void LevelPassedBannerPlaysIgnoresBackAndClosesItself()
    {
        Start();
        PassLevelInfo info = Program.View<PassLevelInfo>();
        Transform scaled = info.scaleTweener[0].transform;
        // The scale target is raised to 2 so the grown state can be told apart from the normal
        // scale of 1.
        info.scaleTweener[0].to = Vector3.one * 2f;
        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.PassLevelInfo);
        Program.Run("wait 0.6");
        Program.Run("back");
        // The banner ignores back. It must still be open at 2.8 seconds, at full scale, and closed
        // by 3.0.
        Program.Run("wait 2.2");
        Assert.Equal((true, 2f), (Open("PassLevelInfo"), scaled.localScale.x));
        Program.Run("wait 0.2");
        Assert.False(Open("PassLevelInfo"));

        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.PassLevelInfo);
        // An auto-close time of 1 second closes the banner by 1.05 seconds.
        info.SetAutoCloseOption(1f);
        Program.Run("wait 1.05");
        Assert.False(Open("PassLevelInfo"));

        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.PassLevelInfo);
        info.SetAutoCloseOption(100f);
        // With close pushed out to 100 seconds, Test replays the banner. It must be at full scale
        // at 1.9 seconds and shrinking by 2.1.
        info.Test();
        Program.Run("wait 1.9");
        Assert.Equal(2f, scaled.localScale.x);
        Program.Run("wait 0.2");
        Assert.InRange(scaled.localScale.x, 1f, 1.5f);
    }

    [Fact]
    public void PopupWindowPopsOnEveryEnable()
    {
        Start();
        Transform window = GameObject.Find("UI Root").transform.Find("QuitConfirmPop").Find("Window");
        // Two rounds show that the pop plays again each time the popup is re-enabled, not only the
        // first time. In each round, the window must overshoot to 1.1, dip to about 0.86 and
        // settle at 1.0 within 30 frames.
        for (int round = 0; round < 2; round++)
        {
            Program.Run("back");
            List<float> scales = new List<float>();
            for (int i = 0; i < 30; i++)
            {
                Engine.Frame(Program.FrameTime);
                scales.Add(window.localScale.x);
            }
            Assert.Equal((1.1, 1.0), (Math.Round(scales.Max(), 2), Math.Round(scales.Last(), 2)));
            Assert.InRange(scales.Min(), 0.85f, 0.87f);
            Program.Run("back");
        }
    }

    [Fact]
    public void PanelsScaleOnStartAndResize()
    {
        Start();
        ScaleUIPortrait portrait = GameObject.Find("PortraitPanel").GetComponent<ScaleUIPortrait>();
        Transform landscape = GameObject.Find("LandscapePanel").transform;
        float told = 0f;
        // The handler is attached after start, so told stays 0 until a resize reports a new scale.
        portrait.OnScaleChange += scale => told = scale;
        Assert.Equal((1.0, 0.34, 0f), (Math.Round(portrait.transform.localScale.x, 2), Math.Round(landscape.localScale.x, 2), told));
        Program.Run("resize 1080 2340");
        Assert.Equal((0.82, 0.82, 0.28), (Math.Round(portrait.transform.localScale.x, 2), Math.Round(told, 2), Math.Round(landscape.localScale.x, 2)));
        Program.Run("resize 1920 1080");
        Assert.Equal((1f, 1f), (portrait.transform.localScale.x, landscape.localScale.x));
    }

    [Fact]
    public void BackgroundAnchorsToUIRootOrWarns()
    {
        Start();
        UIWidget background = GameObject.Find("Background").GetComponent<UIWidget>();
        Assert.Equal((GameObject.Find("UI Root"), UIRect.AnchorUpdate.OnEnable, "0 0 0 0"),
            (background.anchorTarget, background.updateAnchors, string.Join(" ", background.anchorOffsets)));
        // Unload empties the scene, so no UI Root can be found. Because AddComponent on an active
        // object wakes the script at once, the warning is printed without any frame.
        Engine.Unload();
        GameObject lone = new GameObject("Background");
        UIWidget widget = lone.AddComponent<UIWidget>();
        lone.AddComponent<SetAnchorToUIRoot>();
        Assert.Equal((1, null), (Lines("Warning: Can't find UI Root").Length, widget.anchorTarget));
    }

    [Fact]
    public void HandHintSweepsBetweenEightAndTwoTenths()
    {
        MainMenuUIRoot menu = Start();
        menu.PlayHandAniamtion();
        List<float> values = new List<float>();
        for (int i = 0; i < 150; i++)
        {
            Engine.Frame(Program.FrameTime);
            values.Add(menu.HandTween.value);
        }
        // The sweep starts at 0.8 on the first frame and stays between 0.2 and 0.8. It must be
        // rising again between frames 70 and 90.
        Assert.Equal((0.8f, 0.5, 0.2, 0.8), (values[0], Math.Round(values[30], 2), Math.Round(values.Min(), 2), Math.Round(values.Max(), 2)));
        Assert.True(values[90] > values[70]);
    }
}
