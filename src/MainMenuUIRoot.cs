/*
 * Drives the main menu screen, from which the player picks level or endless mode and starts a
 * game. Awake wires the start button and sets the first state. OnEnter refreshes scores, layout,
 * notice badges and the chosen mode each time the menu opens. Update runs timed effects: a
 * swinging hand hint, random shakes of the notice badges and a short delay before StartGame. Once
 * no overlay page is open, Update also shows queued rewards one at a time. Every button handler
 * first checks the same two readiness flags from GameController and UIManager.
 */
using UnityEngine;
using DG.Tweening;

public class MainMenuUIRoot : BaseView
{
    /// <summary>
    /// Seconds for the menu tweens to play back out when a game starts; it also sets how long
    /// TouchStartGame waits before StartGame.
    /// </summary>
    public float ShiftOutTime = 0.2f;
    /// <summary>
    /// Seconds for the menu tweens to play forward when the menu opens.
    /// </summary>
    public float ShiftInTime = 0.4f;

    public UIToggle GameModeToggle;
    public GameObject TouchStartButton;
    /// <summary>
    /// Progress bar that Update swings between 0.2 and 0.8 as a hand hint.
    /// </summary>
    public UIProgressBar HandTween;
    private Sequence handSeq;
    private Tweener handTweener;
    private bool handToLeft;
    private bool isHandMoving;
    /// <summary>
    /// Seconds spent on the current swing; it goes back to zero at the end of each leg.
    /// </summary>
    private float handMoveTimer;
    private float handMoveInterval = 1f;
    /// <summary>
    /// Tweens that slide menu parts in and out; PlayShiftOutTween sets their duration before each
    /// play.
    /// </summary>
    public UITweener[] tweeners;
    public UITweener[] alphaTweeners;
    /// <summary>
    /// Moves the mode switch knob: it plays forward for endless mode and in reverse for level mode.
    /// </summary>
    public TweenTransform toggleChangeTween;
    public UISprite modeChangeButtonSpr;

    public UIToggle endlessModeToggle;
    public UIToggle levelModeToggle;

    public UIToggle modeToggle;

    private bool MusicToggleLoadChange = true;

    public UILabel BestScoreText;
    /// <summary>
    /// Sprite names that ModeToggleChange swaps onto the mode button, one for level mode and one
    /// for endless mode.
    /// </summary>
    private string levelBtnSprName = "SVB_UI_anNiuLv";
    private string endlessBtnSprName = "SVB_UI_anNiuHuang";

    public UILabel levelBestScore;
    public UILabel endlessBestScore;
    public UILabel levelInfo;
    public UILabel curScoreLabel;

    public UILabel pointCountLabel;

    public UISprite levelModeBestSpr;
    public UISprite endlessModeBestSpr;
    public UILabel levelCurrentScore;
    public GameObject SkinNoticeGO;
    private bool mSkinShouldNotice;
    /// <summary>
    /// Seconds until the next random shake of the skin badge; SkinNotice sets a new value.
    /// </summary>
    private float mSkinNoticeTimer;

    public GameObject ChallengeNoticeGO;
    private bool mChallengeShouldNotice;
    private float mChallengeNoticeTimer;

    /// <summary>
    /// The mode that StartGame will launch; only ChangeGameMode sets it.
    /// </summary>
    private GameMode CurrentChooseMode;
    /// <summary>
    /// True until the first OnEnter has run, so the daily point report is skipped on the very first
    /// entry.
    /// </summary>
    private bool mIsFirstIn = true;
    private bool isFirstSceneChange;
    /// <summary>
    /// True means level mode; the menu starts in level mode.
    /// </summary>
    private bool mIsLevelMode = true;
    /// <summary>
    /// While true, the matching setting handler takes its next callback without sound or vibration,
    /// then clears the flag.
    /// </summary>
    private bool isInitVibrate;
    private bool isInitSound;
    private bool isInitMusic;
    private bool isSettingToggleFirstIn;
    /// <summary>
    /// True while a reward popup is on screen; it keeps Update from opening the next one until the
    /// player confirms.
    /// </summary>
    private bool mIsShowGainSkin = false;
    /// <summary>
    /// Countdown from ShiftOutTime to StartGame once the player has touched start.
    /// </summary>
    private float mStartGameAnimTimer;
    private bool mIsStartGameAnim = false;
    private bool mIsSettingToggleAuto = false;

    void Awake()
    {
        if (TouchStartButton != null)
        {
            // onPress passes a flag for press and for release; TouchStartGame receives both calls.
            UIEventListener.Get(TouchStartButton).onPress += TouchStartGame;
        }
        else
        {
            Debug.LogWarning("can not find touch start button in main menu");
        }

        // Sets out-durations at load; OnEnter switches them to ShiftInTime before it plays
        // forward.
        for (int i = 0; i < tweeners.Length; i++)
        {
            tweeners[i].duration = ShiftOutTime;
        }

        //init
        isInitVibrate = true;
        isInitSound = true;
        isInitMusic = true;

        MusicToggleLoadChange = true;

        mIsFirstIn = true;
        isFirstSceneChange = true;
        mIsLevelMode = true;
        isSettingToggleFirstIn = true;

        //audio
        SingletonUnity<Audio.AudioManager>.Instance.PlayBG();

        // Puts the mode knob back at its start position so it matches the level-mode sprite set
        // next.
        toggleChangeTween.ResetToBeginning();
        modeChangeButtonSpr.spriteName = levelBtnSprName;

        // The menu starts in level mode, so the level best score is shown first.
        BestScoreText.text = string.Format("{0}", LevelManager.LevelBestScore);
    }
    void Start()
    {
        // mIsSettingToggleAuto is set here but never read in this class.
        mIsSettingToggleAuto = true;
        mIsShowGainSkin = false;
    }

    void Update()
    {
        if (mSkinShouldNotice)
        {
            mSkinNoticeTimer -= Time.deltaTime;
            if (mSkinNoticeTimer <= 0f)
            {
                SkinNotice();
            }
        }

        if (mChallengeShouldNotice)
        {
            mChallengeNoticeTimer -= Time.deltaTime;
            if (mChallengeNoticeTimer <= 0f)
            {
                ChallengeNotice();
            }
        }

        // Ping-pong of the hand hint. Example with a 1 s interval: while handToLeft, the value
        // goes linearly from 0.8 to 0.2 as the timer goes from 0 to 1. On the frame the timer
        // reaches 1, perc is already 1, so the value lands on 0.2. The timer then resets and the
        // direction flips, so the next leg runs from 0.2 back to 0.8.
        if (isHandMoving)
        {
            float v1 = 0f;
            float v2 = 0f;
            float perc = Mathf.Clamp01(handMoveTimer / handMoveInterval);
            bool finish = false;
            if (handMoveTimer >= handMoveInterval)
            {
                finish = true;
                handMoveTimer = 0;
            }
            if (handToLeft)
            {
                v1 = 0.8f;
                v2 = 0.2f;
                if (finish)
                {
                    handToLeft = false;
                }
            }
            else
            {
                v1 = 0.2f;
                v2 = 0.8f;
                if (finish)
                {
                    handToLeft = true;
                }
            }
            HandTween.value = DOVirtual.EasedValue(v1, v2, perc, Ease.Linear);
            handMoveTimer += Time.deltaTime;
        }

        // While the start delay runs, nothing below runs, so no page or popup can open during the
        // shift-out.
        if (mIsStartGameAnim)
        {
            mStartGameAnimTimer -= Time.deltaTime;
            if (mStartGameAnimTimer <= 0)
            {
                mIsStartGameAnim = false;
                StartGame();
            }
            return;
        }

        if (SingletonUnity<UIManager>.Instance.IsCutTo)
        {
            return;
        }

        // The flag is cleared before the page opens, so one request shows the rate page only once.
        if (SingletonUnity<UIManager>.Instance.NeedShowRateUsPage)
        {
            SingletonUnity<UIManager>.Instance.NeedShowRateUsPage = false;
            SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.RateUsPop, null);
            SingletonUnity<GameStatistics>.Instance.AddRateNumberLevel();
        }
        else if (!SingletonUnity<UIManager>.Instance.IsRateUsPageOn &&
                 !SingletonUnity<UIManager>.Instance.IsDailyLoginPageOn &&
                 !mIsStartGameAnim)
        {
            // Rewards wait in SkinManager's list and show oldest first, one per popup. The next
            // one waits until ShowGainSkinConfirm clears mIsShowGainSkin.
            if (!mIsShowGainSkin && SingletonUnity<SkinManager>.Instance.NeedToShowSkinItem.Count > 0)
            {
                int id = SingletonUnity<SkinManager>.Instance.NeedToShowSkinItem[0];
                ShowGainSkin(id);
                SingletonUnity<SkinManager>.Instance.NeedToShowSkinItem.RemoveAt(0);
            }
        }
    }

    private void ShowGainSkin(int skinID)
    {
        mIsShowGainSkin = true;
        // The callback runs once the popup view exists. It subscribes to confirm and then passes
        // the skin to show.
        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.GainSkinConfirmPop, (view, param) =>
            {
                GainSkinConfirmPop pop = view as GainSkinConfirmPop;
                pop.OnConfirm += ShowGainSkinConfirm;
                pop.ShowSkin(skinID);
            });
    }

    private void ShowGainSkinConfirm()
    {
        mIsShowGainSkin = false;
    }

    public void StartGame()
    {
        // On the first play the mode is only set and the beginner guide opens in place of a direct
        // start.
        if (GameController.IsFirstPlay)
        {
            GameController.IsFirstPlay = false;
            if (CurrentChooseMode == GameMode.Normal)
            {
                Singleton<Game>.Instance.SetGameMode(GameMode.Normal);
            }
            else
            {
                Singleton<Game>.Instance.SetGameMode(GameMode.Level);
            }
			SingletonUnity<UIManager>.Instance.ShowUI(UIInfo.BeginnerGuide);
        }
        else
        {
            if (CurrentChooseMode == GameMode.Normal)
            {
                SingletonUnity<GameController>.Instance.StartNormalGame();
            }
            else
            {
                SingletonUnity<LevelManager>.Instance.StartLevel();
            }
        }

        // The count stops rising once it reaches 3.
        if(SingletonUnity<GameController>.Instance.NumberOfGameCount < 3)
        {
            SingletonUnity<GameController>.Instance.NumberOfGameCount++;
        }

        // The game menu opens only after this menu has finished closing.
        CloseUI(()=>{
            SingletonUnity<UIManager>.Instance.ShowUI(UIInfo.GameMenuUIRoot);
        });

    }

    private void TouchStartGame(GameObject go, bool isPress)
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if (!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }


        // Plays the menu tweens in reverse over ShiftOutTime. The timer below has the same length,
        // so Update calls StartGame once the tweens finish.
        PlayShiftOutTween(false);

        mIsStartGameAnim = true;
        mStartGameAnimTimer = ShiftOutTime;
    }

    public override void OnEnter(object parm, System.Action enterFinish = null)
    {
        base.OnEnter(parm, enterFinish);

        mIsSettingToggleAuto = true;
        PlayShiftOutTween(true);
        PlayHandAniamtion();
        // Loads the scene and snake length for the mode the menu already holds, so they match what
        // is shown.
        ChangeGameMode();

        SingletonUnity<SkinManager>.Instance.UpdateAchievementSkinItem();

        // Reports the player's points once a day, in buckets of 25. Example: 137 points gives
        // index 5 and the label "125-149"; 500 or more gives "500+".
        if (!mIsFirstIn && SingletonUnity<LoginManager>.Instance.IsFirstLoginToday())
        {
            SingletonUnity<LoginManager>.Instance.LoginToday();

            int totalPoint = PointManager.GamePoint;
            int section = 25;
            int index = totalPoint / section;
            if (totalPoint >= 500)
            {
                FlurryManager.RecordFlurry(Event_Resource.Resource_Point, "500+");
            }
            else
            {
                FlurryManager.RecordFlurry(Event_Resource.Resource_Point, string.Format("{0}-{1}", index * section, (index + 1) * section - 1));
            }
        }

        if (mIsFirstIn)
        {
            mIsFirstIn = false;

        }

        SingletonUnity<UIManager>.Instance.CurrentInterface = InterfaceName.MainMenu;
        levelBestScore.text = LevelManager.LevelBestScore.ToString();
        endlessBestScore.text = Singleton<UserLocalData>.Instance.GetBestScore().ToString();

        #region UI change
        // Centres each best-score label and its icon as one group with a 20-unit gap, taking
        // positions as widget centres. Example: label width 60 and icon width 40 give halfWidth
        // 60, so the label goes to x = 30 and the icon to x = -40. The icon's right edge is then
        // at -20 and the label's left edge at 0.
        float betweenGap = 20f;
        float halfWidth = (levelBestScore.width + betweenGap + levelModeBestSpr.width) / 2;

        Vector3 tempPos = levelBestScore.transform.localPosition;
        tempPos.x = halfWidth - levelBestScore.width / 2;
        levelBestScore.transform.localPosition = tempPos;
        tempPos.x = -(halfWidth - levelModeBestSpr.width / 2);
        levelModeBestSpr.transform.localPosition = tempPos;

        halfWidth = (endlessBestScore.width + betweenGap + endlessModeBestSpr.width) / 2;

        tempPos = endlessBestScore.transform.localPosition;
        tempPos.x = halfWidth - endlessBestScore.width / 2;
        endlessBestScore.transform.localPosition = tempPos;
        tempPos.x = -(halfWidth - endlessModeBestSpr.width / 2);
        endlessModeBestSpr.transform.localPosition = tempPos;
        #endregion

        levelInfo.text = string.Format("{0}", LevelManager.CurrentLevel);

        pointCountLabel.text = PointManager.GamePoint.ToString();

        // Each badge shakes once now; Update then repeats the shake at random 1–3 s gaps while its
        // flag stays set.
        if (SingletonUnity<SkinManager>.Instance.AnySkinNeedNotice())
        {
            SkinNoticeGO.SetActive(true);
            mSkinShouldNotice = true;
            SkinNotice();
        }
        else
        {
            SkinNoticeGO.SetActive(false);
            mSkinShouldNotice = false;
        }

        if (SingletonUnity<ChallengeManager>.Instance.NeedNotice())
        {
            ChallengeNoticeGO.SetActive(true);
            mChallengeShouldNotice = true;
            ChallengeNotice();
        }
        else
        {
            ChallengeNoticeGO.SetActive(false);
            mChallengeShouldNotice = false;
        }

        if (mIsLevelMode)
        {
            BestScoreText.text = string.Format("{0}", LevelManager.LevelBestScore);
        }
        else
        {
            BestScoreText.text = string.Format("{0}", Singleton<UserLocalData>.Instance.GetBestScore());
        }
    }

    public override void OnExit(object parm, System.Action exitFinish = null)
    {
        base.OnExit(parm, exitFinish);
        StopAllCoroutines();
    }

    /// <summary>
    /// In both directions every tweener gets its duration set before it plays, so the in and out
    /// speeds can differ.
    /// </summary>
    private void PlayShiftOutTween(bool isIn)
    {
        for (int i = 0; i < tweeners.Length; i++)
        {
            if (isIn)
            {
                tweeners[i].duration = ShiftInTime;
                tweeners[i].PlayForward();
            }
            else
            {
                tweeners[i].duration = ShiftOutTime;
                tweeners[i].PlayReverse();
            }
        }
    }
    private void OnEnable()
    {
        // Clears a start delay left over from before, so a menu that opens again does not start a
        // game by itself.
        mIsStartGameAnim = false;
        mStartGameAnimTimer = 0f;
    }

    private void OnDisable()
    {
        // Stops the hand swing while hidden; OnEnter starts it again through PlayHandAniamtion.
        isHandMoving = false;
        StopAllCoroutines();
    }
    public void PlayHandAniamtion()
    {
        isHandMoving = true;
        handToLeft = true;
        handMoveTimer = 0;
        handMoveInterval = 1f;
        // Update overwrites this middle value with 0.8 on its first frame, because handToLeft
        // starts the swing from 0.8.
        HandTween.value = 0.5f;
    }

    	public void ToChallengeMenu()
    	{
    		if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
    		{
    			return;
    		}
            if(!SingletonUnity<UIManager>.Instance.CanInteraction)
            {
                return;
            }
    
            SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
    		// The challenge menu opens only after this menu has closed; its scroll view then goes
    		// back to the start.
    		CloseUI(()=>{
    			SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.ChallengeMenuUIRoot, (view, param) =>
                {
    				ChallengeMenuUIRoot challengeMenu = view as ChallengeMenuUIRoot;
                    challengeMenu.ResetScrollViewPosition();
                });
    		});
    	}

        public void ToSkinMenu()
        {
            if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
            {
                return;
            }
            if(!SingletonUnity<UIManager>.Instance.CanInteraction)
            {
                return;
            }

            SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
            // Same order as ToChallengeMenu, but it opens the skin menu.
            CloseUI(()=>{
                SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.SkinMenuUIRoot, (view, param) =>
                {
                    SkinMenuUIRoot skinMenu = view as SkinMenuUIRoot;
                    skinMenu.ResetScrollViewPosition();
                });
            });
        }

    public void SettingToggleChange()
    {
    }

    public void SettingToggleClick()
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if(!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }

        // Opens the settings page over this menu without closing it.
        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.SettingMenuUIRoot);
        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
    }

    #region Setting
    /// <summary>
    /// The setting handlers store the toggle's new value and copy it into GameController. The first
    /// call to each one only syncs that state. Later calls play the click, and they also vibrate or
    /// start or stop the music where that applies.
    /// </summary>
    public void SoundSettingChange()
    {
        SettingChange(UserLocalDataType.SoundOn);
        SingletonUnity<GameController>.Instance.SoundOn =
            Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.SoundOn);
        if (isInitSound)
        {
            isInitSound = false;
        }
        else
        {

            SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        }
    }

    public void ShakeSettingChange()
    {
        SettingChange(UserLocalDataType.ShakeOn);
        SingletonUnity<GameController>.Instance.VibrateOn =
            Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.ShakeOn);

        if (isInitVibrate)
        {
            isInitVibrate = false;
        }
        else
        {
            if (SingletonUnity<GameController>.Instance.VibrateOn)
            {
                SingletonUnity<VibrateController>.Instance.LightVibrate();
            }
            SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        }
    }

    public void MusicSettingChange()
    {
        SettingChange(UserLocalDataType.MusicOn);
        SingletonUnity<GameController>.Instance.MusicOn =
            Singleton<UserLocalData>.Instance.GetSetting(UserLocalDataType.MusicOn);
        if (isInitMusic)
        {
            isInitMusic = false;
        }
        else
        {
            if (SingletonUnity<GameController>.Instance.MusicOn )
            {
                SingletonUnity<Audio.AudioManager>.Instance.PlayBG();
            }
            else
            {
                SingletonUnity<Audio.AudioManager>.Instance.StopBG();
            }
    
            SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(false);
        }
    }

    private void SettingChange(UserLocalDataType setting)
    {
        // UIToggle.current is the toggle raising the change event, so this helper works only
        // inside a toggle callback.
        bool isOpen = UIToggle.current.value;
        Singleton<UserLocalData>.Instance.SetSetting(setting, isOpen);
    }
    #endregion

    public void EndlessModeCheck()
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if(!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }

        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(true);
        // Sets the switch to endless first. If endless is already chosen it stops there, so the
        // scene is not loaded again.
        modeToggle.value = false;
        if (!mIsLevelMode)
        {
            return;
        }
        mIsLevelMode = false;
        ChangeGameMode();
    }

    public void LevelModeButtonCheck()
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if(!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }

        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(true);
        // Same as EndlessModeCheck, but for level mode.
        modeToggle.value = true;
        if (mIsLevelMode)
        {
            return;
        }
        mIsLevelMode = true;
        ChangeGameMode();
    }

    public void ModeToggleChange()
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if(!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }

        SingletonUnity<Audio.AudioManager>.Instance.ButtonClick(true);
        // The switch value before the flip decides the new mode: true becomes endless, false
        // becomes level. The switch then flips, and the sprite, best score and knob follow the new
        // mode.
        bool isOpen = modeToggle.value;
        modeToggle.value = !isOpen;
        mIsLevelMode = !isOpen;
        if (mIsLevelMode)
        {
            modeChangeButtonSpr.spriteName = levelBtnSprName;
            BestScoreText.text = string.Format("{0}", LevelManager.LevelBestScore);
            toggleChangeTween.PlayReverse();
        }
        else
        {
            modeChangeButtonSpr.spriteName = endlessBtnSprName;
            BestScoreText.text = string.Format("{0}", Singleton<UserLocalData>.Instance.GetBestScore());
            toggleChangeTween.PlayForward();
        }


        ChangeGameMode();

    }

    private void ChangeGameMode()
    {
        // Snake length starts at the default. In level mode a positive length from LevelManager
        // replaces it; zero or less keeps the default.
        int snakeLength = SingletonUnity<SnakeSetting>.Instance.DefaultLength;

        if (mIsLevelMode)
        {
            CurrentChooseMode = GameMode.Level;
            int currentLevelSnakeLength = LevelManager.SnakeLength;
            if (currentLevelSnakeLength > 0)
            {
                snakeLength = currentLevelSnakeLength;
            }

            // Loads the scene for the chosen mode before the snake length is set.
            SceneChange(SingletonUnity<SceneManager>.Instance.LevelModeSceneID);
        }
        else
        {
            CurrentChooseMode = GameMode.Normal;
            SceneChange(SingletonUnity<SceneManager>.Instance.EndlessModeSceneID);
        }

        ChangeSnakeLength(snakeLength);
    }

    private void ChangeSnakeLength(int snakeLength)
    {
        Snake mainSnake = Pool<Snake, SnakeManager>.Instance.MainSnake;

        // Nothing happens if there is no main snake.
        if (mainSnake != null)
        {
            mainSnake.ForceSetLength(snakeLength);
        }
    }

    public void PlatformTest()
    {
        Platform.PlatformTest();
    }

    public void ShowAdjust()
    {
        SingletonUnity<UIManager>.Instance.ShowUI(UIInfo.AdjustSettingMenuUIRoot);
    }
    /// <summary>
    /// Scene change to start game
    /// </summary>
    /// <param name="sceneID"></param>
    public void SceneChange(int sceneID)
    {
        SingletonUnity<SceneManager>.Instance.ChangeScene(sceneID);

    }

    public override void Back(object parm = null, System.Action closeFinish = null)
    {
        if (!SingletonUnity<GameController>.Instance.isFakeLodingHided)
        {
            return;
        }
        if(!SingletonUnity<UIManager>.Instance.CanInteraction)
        {
            return;
        }

        // Back on the main menu asks to quit; it does not close this view.
        SingletonUnity<UIManager>.Instance.ShowUIWithEnter(UIInfo.QuitConfirmPop);

    }

    private void SkinNotice()
    {
        // A short scale shake, followed by a random wait of 1 to 3 s before Update calls this
        // again.
        SkinNoticeGO.transform.DOShakeScale(0.4f, 0.5f, 10, 90, true);
        mSkinNoticeTimer = Random.Range(1f, 3f);
    }

    private void ChallengeNotice()
    {
        ChallengeNoticeGO.transform.DOShakeScale(0.4f, 0.5f, 10, 90, true);
        mChallengeNoticeTimer = Random.Range(1f, 3f);
    }
}
