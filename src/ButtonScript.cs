/*
 * Drives the solitaire front end from one MonoBehaviour. It receives button notifications, plays a
 * short punch-and-click effect, then swaps screens behind a fade overlay; it also updates score,
 * move, time and coin labels, keeps the sound and music toggles in PlayerPrefs, and reverses the
 * last card move on undo. Awake publishes the first instance through the static instance field and
 * seeds missing PlayerPrefs keys, so those keys exist before Start registers for notifications,
 * resets session state and applies the stored Sound value. Screen changes run through
 * splashScreen, which holds GameEngine.CurrentLayer at Wait and sets the target layer only after
 * the overlay has faded back out; Update, SettingButton and BackButton branch on that layer
 * string. Undo takes the last UndoStepNumber from NumberCardGamePlayScript and puts the card back
 * into the deck fan, open column or submitted list it came from, using NumberCardManagerScript to
 * move cards between lists and realign them.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using IxlaVel.Gaming.Engine;

public class ButtonScript : MonoBehaviour
{
    //Constants
    public const string ApplicationName = "New Solitaire";
    public const string ApplicationImageLink = "";
    public const string ApplicationLink = "https://newsolitaire.example/app";
    public const string SharingMessage = "Have you ever played #NewSolitaire #cardGame?, it's really #addictive #mobile #game & have amazing game play.";

    public const string ApplicatonID = "";

    public const string GameCenterID = "YOUR_LEADERBOARD_ID";
    public const string GameCenterIDRetro = "";
    public const string GameCenterIDModern = "";

    public const string AdmobBannerID = "YOUR_ADMOB_BANNER_ID";
    /// <summary>
    /// Interstitial unit id used by every interstitial call in this class: setDefaults,
    /// GameComplete and BackButton request one ahead of time, while SettingButton, HomeButton and
    /// callGameComplete ask for one to be shown.
    /// </summary>
    public const string AdFullScreenGO = "YOUR_ADMOB_INTERSTITIAL_ID";
    public const string AdFullScreenMM = ""; 
    public const string AdFullScreenSetting = "";
    public const string AdmobContinueVideoAdID = "";


    public const string ChartboostAppID = "YOUR_CHARTBOOST_APP_ID";
    public const string ChartboostAppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

    /// <summary>
    /// Set by Awake only while it is still null, so the first ButtonScript to wake is the one
    /// reached through instance; the undo code also calls back into the class through it.
    /// </summary>
    public static ButtonScript instance;

    /// <summary>
    /// Target x positions for the slide helpers: inScreen moves a screen to inMenu and outScreen to
    /// outMenu; setDefaults sets them to 0 and 16.
    /// </summary>
    public static int inMenu, outMenu;
    /// <summary>
    /// iTweenTimer is the base slide duration; each slide helper adds 0.5 or 0.6 s to it, so with
    /// the 0.3 set by setDefaults a slide takes 0.8 or 0.9 s.
    /// </summary>
    public static float iTweenTimer, iTweenDelay;

    /// <summary>
    /// lastLayer holds the layer that SettingButton opened from, and BackButton reads it to choose
    /// which screen to return to; setDefaults resets both fields to empty.
    /// </summary>
    public static string lastScreen, lastLayer;

    /// <summary>
    /// Set to true by watchVideoStartGame and back to false by setDefaults.
    /// </summary>
    bool videoWatched;

    //Screens
    [Space(20)]
    public GameObject changeScene;

    //Sprites
    [Space(20)]
    public Sprite musicOn;
    /// <summary>
    /// In this class an off sprite goes with a stored value of 1 for the matching Music or Sound
    /// key, and an on sprite with 0.
    /// </summary>
    public Sprite musicOff, sfxOn, sfxOff, soundOn, soundOff;
    //Buttons
    [Space(20)]
    public GameObject soundButton;
    public GameObject soundButtonGP;
    /// <summary>
    /// The menu and game-play copies of each toggle are set together by MusicButton, SFXButton and
    /// MusicSFXInit, so both copies show the same state.
    /// </summary>
    public GameObject sfxButton, musicButton, sfxButtonGP, musicButtonGP;

    //Screens
    [Space(20)]
    public GameObject mainMenuScreen;
    /// <summary>
    /// splashScreen switches these screens with SetActive while the overlay is opaque;
    /// settingScreen serves both the main menu and game over, and gpSettingScreen serves game play.
    /// </summary>
    public GameObject settingScreen, gpSettingScreen, gamePlayScreen, gameOverScreen;

    //Sprites
    [Space(20)]
    public SpriteRenderer threeCardsButton;
    public SpriteRenderer gpThreeCardsButton;
    /// <summary>
    /// Both three-cards buttons are given the same one of these sprites, chosen from isThreeCards
    /// by defaultThreeCardState and ThreeCardsToggleButton.
    /// </summary>
    public Sprite threeCardsOn, threeCardsOff;

    //Gameplay
    public TextMesh[] scoreText, bestScoreText, coinsDispText;

    [Space(20)]
    public TextMesh gpMovesDisplayTextNumber;
    public TextMesh gpScoreDisplayTextNumber, gpBestScoreDisplayTextNumber, gpTimerDisplayTextNumber;
    /// <summary>
    /// Game-over labels: the first three show the current run, and the goBest ones show the stored
    /// record written by setBestScoreNumber.
    /// </summary>
    public exSpriteFont goMovesDisplayText, goScoreDisplayText, goTimeDisplayText, goBestMovesDisplayText,
        goBestScoreDisplayText, goBestTimerDisplayText;

    //Effects
    [Space(20)]
    public GameObject settingButton;
    /// <summary>
    /// Parts of the expanding settings control: settingButton rotates, settingButtonBg widens, and
    /// the sound, ad and restore buttons appear one after another in settingButtonEffectIn.
    /// </summary>
    public GameObject settingButtonBg, settingButtonAd, settingButtonRestore, settingButtonSound;
    public GameObject glowTitle, glowTitleBack;

    [HideInInspector]
    public bool isGameOver;
    [HideInInspector]
    public bool isPause;
    [HideInInspector]
    public bool isGuide, isThreeCards;

    /// <summary>
    /// Running totals for the current game. moveCountnScoreNumber adds to them, setDefaults zeroes
    /// them, and setBestScoreNumber compares them with the stored record.
    /// </summary>
    public int _score, _moves; 

    //Prefabs
    [Space(20)]
    public GameObject gameCompleteParticles;

    [HideInInspector]
    public string currentMode = string.Empty;
    public NumberCardManagerScript _numberCardManagerScript;
    public GameObject taptoStart;
    public bool isGameComplete;
    /// <summary>
    /// True while the settings control is expanded; SettingButtonTween flips it and picks the in or
    /// the out effect to match.
    /// </summary>
    bool isOpen;

    /// <summary>
    /// Background width saved by settingButtonEffectIn before it widens the background, so that
    /// settingButtonEffectOut can shrink it back to the same size; it stays 0 until the first
    /// opening.
    /// </summary>
    float startVal;

    NumberCardScript numberCardScriptComponent;

    /// <summary>
    /// Negative punch amount, so PunchScale pushes the pressed button's scale inward by up to 0.2
    /// on each axis before it springs back.
    /// </summary>
    float buttonScale = -0.2f;
    /// <summary>
    /// Length of the punch; most handlers wait buttonEffectTime + 0.01 s (0.31 s) before acting, so
    /// the effect has ended first.
    /// </summary>
    float buttonEffectTime = 0.3f;

    /// <summary>
    /// Unity runs Awake before any Start, so the static instance and the seeded PlayerPrefs keys
    /// are in place before Start reads the Sound key in SoundInit.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        playerPrefsInit();
    }

    void Start()
    {
        // Registers for button notifications, resets per-session state, then applies the stored
        // Sound value to the sound buttons and the audio.
        ButtonObserver();
        setDefaults();
        SoundInit();
    }

    /// <summary>
    /// Resets session state: isGameComplete starts true and three-cards mode off, the title blink
    /// begins, a bottom-centre banner is requested, and an interstitial is requested ahead of the
    /// first show call.
    /// </summary>
    void setDefaults()
    {
        lastScreen = string.Empty;
        lastLayer = string.Empty;

        inMenu = 0;
        outMenu = 16;
        iTweenTimer = 0.3f; iTweenDelay = 0.0f;

        videoWatched = false;
        _score = 0;
        _moves = 0;

        isGameOver = false;
        isPause = false;
        isGameComplete = true;

        defaultThreeCardState();
        StartCoroutine(blink());

        StoreScript.BannerAdCall(AdMobAdPlacement.BottomCenter);
        StoreScript.AdMobRequestInterstitial(AdFullScreenGO);
    }

    /// <summary>
    /// Title intro. The glow pulses in ping-pong legs of 0.8 s, so the 2.4 s wait covers three
    /// legs. Then both glow layers fade over 0.5 s while changeScene fades to clear over 0.53 s and
    /// the main menu is activated beneath it.
    /// </summary>
    IEnumerator blink()
    {
        glowTitle.SetActive(true);
        glowTitleBack.SetActive(true);
        iTween.FadeTo(glowTitle, iTween.Hash("alpha", 0.0f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        yield return new WaitForSeconds(2.4f);
        iTween.FadeTo(glowTitle, iTween.Hash("alpha", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(glowTitleBack, iTween.Hash("alpha", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(changeScene, iTween.Hash("alpha", 0, "time", 0.53f, "easetype", iTween.EaseType.linear));
		mainMenuScreen.SetActive(true);
        // The 1.01 s wait lets those fades finish before the glow is hidden and the layer becomes
        // Main Menu, which is the layer SettingButton checks to open settingScreen.
        yield return new WaitForSeconds(1.01f);
		glowTitle.SetActive(false);
		GameEngine.CurrentLayer = "Main Menu";
	}

    /// <summary>
    /// Called from setDefaults; it forces three-cards mode off and shows the off sprite on both the
    /// menu and the game-play toggles.
    /// </summary>
    public void defaultThreeCardState()
    {
        isThreeCards = false;
        if (!isThreeCards)
        {
            threeCardsButton.sprite = threeCardsOff;
            gpThreeCardsButton.sprite = threeCardsOff;
        }
    }

    void Update()
    {
        // Handles the tap that ends the tutorial pause. All four conditions must hold. Because
        // TutorialNumber is then stored as 1, the first check fails on every later frame and in
        // later launches, so this runs once.
        if (PlayerPrefs.GetInt("TutorialNumber") == 0)
            if (GameEngine.CurrentLayer == "TutorialContinue")
                if (taptoStart.activeSelf)
                    if (Input.GetMouseButtonDown(0))
                    {
                        SoundController.PlaySound(SoundController.Buttonclick);
                        Debug.Log("Here in After Tutorial Continue Number");
                        PlayerPrefs.SetInt("TutorialNumber", 1);
                        // The pulsing scale tween started by activeTaptoContinue is stopped and
                        // the scale reset to 1 before the prompt is hidden, so its next pulse
                        // starts from normal size.
                        iTween.Stop(taptoStart);
                        taptoStart.transform.localScale = Vector3.one;
                        taptoStart.SetActive(false);
                        // Control then passes to the game-play script's activeColliderTutorial on
                        // the card manager's GameObject.
                        _numberCardManagerScript.GetComponent<NumberCardGamePlayScript>().activeColliderTutorial();
                    }
    }

    /// <summary>
    /// Writes the stored Coins value followed by a plus sign to every coin label, so 100 coins
    /// shows as 100+.
    /// </summary>
    public void coinsUpdate()
    {
        for (int i = 0; i < coinsDispText.Length; i++)
        {
            coinsDispText[i].text = PlayerPrefs.GetInt("Coins").ToString() + "+";
        }
    }
    /// <summary>
    /// Shows score on the score labels and the stored best on the best labels. A score equal to or
    /// above the stored Best replaces it and is submitted with the given id; with a best of 120, a
    /// score of 120 is submitted again, while 119 only refreshes the labels.
    /// </summary>
    public void scoreUpdate(int score, string gameCenterID)
    {
        if (score >= PlayerPrefs.GetInt("Best"))
        {
            PlayerPrefs.SetInt("Best", score);
            for (int i = 0; i < bestScoreText.Length; i++)
            {
                scoreText[i].text = score.ToString();
                bestScoreText[i].text = "Best " + PlayerPrefs.GetInt("Best").ToString();
            }
            StoreScript.subtmitScore(score, gameCenterID);
        }
        else
        {
            for (int i = 0; i < scoreText.Length; i++)
            {
                scoreText[i].text = score.ToString();
                bestScoreText[i].text = "Best " + PlayerPrefs.GetInt("Best").ToString();
            }
        }
    }

    /// <summary>
    /// Adds the deltas to the running totals and mirrors them on both the game-play and the
    /// game-over labels; undo calls this with (1, 0), so each undo costs a move and leaves the
    /// score unchanged.
    /// </summary>
    public void moveCountnScoreNumber(int Moves, int Score)
    {
        _score = _score + Score;
        _moves = _moves + Moves;

        gpMovesDisplayTextNumber.text = _moves.ToString();
        gpScoreDisplayTextNumber.text = _score.ToString();

        goMovesDisplayText.text = _moves.ToString();
        goScoreDisplayText.text = _score.ToString();

        // The game-play best label follows the running score once it reaches the stored
        // BestScoreNumber, so with 300 stored a score of 310 shows 310; the stored value itself is
        // written by setBestScoreNumber, not here.
        if (_score >= PlayerPrefs.GetInt("BestScoreNumber"))
            gpBestScoreDisplayTextNumber.text = _score.ToString();
    }

    /// <summary>
    /// Saves the run as the record when no record exists yet, or when it beats the record on both
    /// counts; otherwise it shows the stored record. It compares the running _score and _moves, and
    /// stores time exactly as given.
    /// </summary>
    public void setBestScoreNumber(int score, int moves, string time)
    {
        // Both stored values at 0 is the state a fresh install has after playerPrefsInit, so the
        // first finished game is saved without any comparison.
        if (PlayerPrefs.GetInt("BestScoreNumber") == 0 && PlayerPrefs.GetInt("BestMoveNumber") == 0)
        {
            PlayerPrefs.SetInt("BestScoreNumber", _score);
            goBestScoreDisplayText.text = _score.ToString();
            gpBestScoreDisplayTextNumber.text = _score.ToString();
            PlayerPrefs.SetInt("BestMoveNumber", _moves);
            goBestMovesDisplayText.text = _moves.ToString();
            PlayerPrefs.SetString("BestTimeNumber", time);
            goBestTimerDisplayText.text = time;
            StoreScript.subtmitScore(_score);
        }
        else if (_score >= PlayerPrefs.GetInt("BestScoreNumber") && _moves <= PlayerPrefs.GetInt("BestMoveNumber"))
        {
            // Reached only when the score is not lower and the move count not higher than the
            // record. With a record of 300 in 80 moves, 320 in 75 moves replaces it, but 320 in 90
            // moves does not.
            PlayerPrefs.SetInt("BestScoreNumber", _score);
            goBestScoreDisplayText.text = _score.ToString();
            gpBestScoreDisplayTextNumber.text = _score.ToString();
            PlayerPrefs.SetInt("BestMoveNumber", _moves);
            goBestMovesDisplayText.text = _moves.ToString();
            PlayerPrefs.SetString("BestTimeNumber", time);
            goBestTimerDisplayText.text = time;
            StoreScript.subtmitScore(_score);
        }
        else
        {
            // The run did not qualify, so every best label shows the stored record instead.
            goBestScoreDisplayText.text = PlayerPrefs.GetInt("BestScoreNumber").ToString();
            gpBestScoreDisplayTextNumber.text = PlayerPrefs.GetInt("BestScoreNumber").ToString();
            goBestMovesDisplayText.text = PlayerPrefs.GetInt("BestMoveNumber").ToString();
            goBestTimerDisplayText.text = PlayerPrefs.GetString("BestTimeNumber");
        }
    }

    /// <summary>
    /// Copies the formatted timer string to the game-play and game-over labels and resets the
    /// best-time label to 00:00 until setBestScoreNumber writes it.
    /// </summary>
    public void timerTextDisplayNumber(string timer)
    {
        gpTimerDisplayTextNumber.text = timer;
        goTimeDisplayText.text = timer;
        goBestTimerDisplayText.text  = "00:00";
    }

    //Menu Play
    IEnumerator PlayButton(ButtonEventArgs args)
    {
        Debug.Log("Play Button Clicked");
        // Common button pattern: punch the pressed object, play the click, then wait 0.31 s so the
        // punch has ended before anything else happens.
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // The layer is cleared at once, so checks that match the previous layer, such as the one
        // in Update, stop matching; splashScreen then holds Wait and finally sets Game Play.
        GameEngine.CurrentLayer = string.Empty;
        StartCoroutine(splashScreen(0.5f, mainMenuScreen, gamePlayScreen, "Game Play"));
        // With 0.5 s, splashScreen swaps the screens after 0.54 s; waiting 0.55 s starts the game
        // just after gamePlayScreen becomes active, while the overlay is still fading out.
        yield return new WaitForSeconds(0.55f);
        _numberCardManagerScript.startGame();
    }

    IEnumerator GameCenterButton(ButtonEventArgs args)
    {
        Debug.Log("Game Center Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // After the punch, the leaderboard view is opened through StoreScript.
        StoreScript.ShowGameCenter();
    }

    IEnumerator ShareButton(ButtonEventArgs args)
    {
        Debug.Log("Share Center Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // After the punch, sharing is started through StoreScript.
        StoreScript.SocialSharing();
    }

    IEnumerator SettingButton(ButtonEventArgs args)
    {
        Debug.Log("Setting Button Clicked");
        // Pausing is flagged before the wait; BackButton clears the flag when it returns to game
        // play.
        isPause = true;
        lastLayer = GameEngine.CurrentLayer;
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // lastLayer is read again after the 0.31 s wait, so a layer change during the punch, such
        // as a splash that finishes, decides which screen opens.
        lastLayer = GameEngine.CurrentLayer;
        // An interstitial is shown on every trip into settings, before the screen swap starts.
        StoreScript.AdMobFullScreenAdCall(AdFullScreenGO);
        // Only these three layers open settings; from any other layer, such as Wait during a
        // transition, only the pause flag and the ad call take effect.
        if (lastLayer == "Main Menu")
        {
            StartCoroutine(splashScreen(0.5f, mainMenuScreen, settingScreen, "Settings"));
        }
        else if (lastLayer == "Game Play")
        {
            StartCoroutine(splashScreen(0.5f, gamePlayScreen, gpSettingScreen, "Settings"));
        }
        else if (lastLayer == "Game Over")
        {
            // Game Over reuses settingScreen, the same screen the main menu uses; BackButton
            // returns to gameOverScreen through the same lastLayer.
            StartCoroutine(splashScreen(0.5f, gameOverScreen, settingScreen, "Settings"));
        }
    }

    void SettingButtonTween(ButtonEventArgs args)
    {
        Debug.Log("Setting Button Clicked");
        // isOpen starts false and is set only here, so the first tap runs the in effect and saves
        // startVal before the out effect can use it.
        if(!isOpen)
        {
            isOpen = true;
            StartCoroutine("settingButtonEffectIn");
        }
        else
        {
            isOpen = false;
            StartCoroutine("settingButtonEffectOut");
        }
    }

    IEnumerator settingButtonEffectIn()
    {
        // Rotates the gear to -90 degrees about local z over 0.8 s while the background width is
        // tweened from its current value to 480 over 0.9 s; iTween sends each step of the value to
        // a method named setVal on this object.
        iTween.RotateTo(settingButton, iTween.Hash("z", -90, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
        startVal = settingButtonBg.GetComponent<exSpriteBorder>().width;
        iTween.ValueTo(gameObject, iTween.Hash("from", startVal, "to", 480, "time", 0.9f, "onupdate", "setVal"));
        // The three buttons appear 0.3 s apart: sound at 0.3 s, ad at 0.6 s and restore at 0.9 s,
        // as the widening finishes.
        yield return new WaitForSeconds(0.3f);
        settingButtonSound.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        settingButtonAd.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        settingButtonRestore.SetActive(true);
    }

    IEnumerator settingButtonEffectOut()
    {
        // Reverses the in effect: the rotation returns to 0 and the width to startVal, and the
        // buttons hide in the opposite order, restore at once, ad at 0.3 s and sound at 0.6 s.
        iTween.RotateTo(settingButton, iTween.Hash("z", 0, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.ValueTo(gameObject, iTween.Hash("from", settingButtonBg.GetComponent<exSpriteBorder>().width, "to", startVal, "time", 0.9f, "onupdate", "setVal"));
        settingButtonRestore.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        settingButtonAd.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        settingButtonSound.SetActive(false);
    }

    IEnumerator SoundButton(ButtonEventArgs args)
    {
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // In this class a Sound value of 1 means muted. A 0 becomes 1 with the off sprite and
        // MuteSound; a 1 becomes 0 with the on sprite and ResumeSound; any other stored value is
        // left unchanged.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            args.Container.GetComponent<SpriteRenderer>().sprite = soundOff;
            SoundController.MuteSound();
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
           args.Container.GetComponent<SpriteRenderer>().sprite = soundOn;
            SoundController.ResumeSound();
        }

        // SoundInit then reapplies the stored value to both sound buttons, so the menu and
        // game-play copies match the one just pressed.
        SoundInit();
    }

    public void callGameComplete()
    {
        // Shows the interstitial first, then runs the game-over transition; GameComplete requests
        // the next interstitial once that has finished.
        StoreScript.AdMobFullScreenAdCall(AdFullScreenGO);
        StartCoroutine(GameComplete());
    }

    IEnumerator GameComplete()
    {
        // Waits for the whole splash, 1.24 s at 0.5 s, so the review prompt and the particles
        // appear only after Game Over is the current layer.
        yield return StartCoroutine(splashScreen(0.5f, gamePlayScreen, gameOverScreen, "Game Over"));
        Debug.Log("Instantiate Particles");
        StoreScript.gameReview();
        // Particles spawn at (0, 7.42, -1), turned -90 degrees about x; their AudioSource is muted
        // when the Sound key holds the muted value 1.
        GameObject go = (GameObject)Instantiate(gameCompleteParticles, new Vector3(0, 7.42f, -1), Quaternion.Euler(new Vector3(-90, 0, 0)));
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            go.GetComponent<AudioSource>().mute = true;
        }
        yield return new WaitForSeconds(1);
        // One second after the particles, a new interstitial is requested ahead of the next show
        // call.
        StoreScript.AdMobRequestInterstitial(AdFullScreenGO);
    }

    public IEnumerator activeTaptoStart()
    {
        // Waits 1 s, shows the prompt and pulses its scale toward 1.1 on x and y in 2 s ping-pong
        // legs; the pulse runs until iTween.Stop is called on the prompt, as Update does.
        yield return new WaitForSeconds(1);
        taptoStart.SetActive(true);
        taptoStart.GetComponent<TextMesh>().text = "Tap to Start\nthe new Game";
        iTween.ScaleTo(taptoStart, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    public IEnumerator activeTaptoContinue()
    {
        // Same delay and pulse as activeTaptoStart but with the continue text; Update watches for
        // this prompt while the layer is TutorialContinue.
        yield return new WaitForSeconds(1.0f);
        taptoStart.SetActive(true);

        taptoStart.GetComponent<TextMesh>().text = "Tap to Continue\nthe Game";
        iTween.ScaleTo(taptoStart, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 2.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }


    //Game play
    bool isUndoRunningNumber = false;
    /// <summary>
    /// The isUndoRunningNumber flag, declared just above, makes a second tap during an undo return
    /// at once; the flag is cleared 0.3 s after the undo finishes, so taps in that window are
    /// dropped too. The latest UndoStepNumber records where the card came from and where it ended,
    /// by column and card index, and each origin and end pair has its own branch below.
    /// </summary>
    IEnumerator UndoButtonNumber(ButtonEventArgs args)
    {
        if (isUndoRunningNumber) yield break;
        isUndoRunningNumber = true;
        Debug.Log("Undo Number Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);
        NumberCardGamePlayScript _gamePlayScriptNumber = _numberCardManagerScript.GetComponent<NumberCardGamePlayScript>();
        // Waits 0.1 s, shorter than the punch, before it touches any card.
        yield return new WaitForSeconds(0.1f);

        // With no recorded steps no card moves, and only the undo button state is set below.
        if (_gamePlayScriptNumber._undoStepNumber.Count > 0)
        {
            UndoStepNumber tempUndoNumber = _gamePlayScriptNumber._undoStepNumber.Last();
            GameObject _selectedCard = null;
            Vector3 pos = Vector3.zero;
            int placeIndex = -1;
            int selectedIndex = -1;

            // in case card was on top of open card
            if (tempUndoNumber.cardEndLocation == CardState.Open.ToString())
            {
                // First the card is found where the move left it: a slot in an open column, a slot
                // in a submitted list, or the drawn deck card at openCount - 1.
                _selectedCard = _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.endColIndex][tempUndoNumber.endCardIndex];
            }

            else if (tempUndoNumber.cardEndLocation == CardState.Submitted.ToString())
            {
                _selectedCard = _numberCardManagerScript._submitList[tempUndoNumber.endColIndex].submitChildList[tempUndoNumber.endCardIndex];
            }

            else if (tempUndoNumber.cardEndLocation == CardState.Deck.ToString())
            {
                // openCount is used as the number of drawn deck cards, with the top one at
                // openCount - 1; at 0 it wraps to the full deck list length, so 24 cards give
                // openCount 24 and the card at index 23.
                if (_gamePlayScriptNumber.openCount - 1 < 0)
                {
                    _gamePlayScriptNumber.openCount = _numberCardManagerScript.topcornerObjectNumber.Count;
                    _selectedCard = _numberCardManagerScript.topcornerObjectNumber[_gamePlayScriptNumber.openCount - 1];
                }
                else
                {
                    _selectedCard = _numberCardManagerScript.topcornerObjectNumber[_gamePlayScriptNumber.openCount - 1];
                }

            }
            Debug.Log("Selected Name: " + _selectedCard.name);

            if (tempUndoNumber.cardOriginLocation == CardState.Deck.ToString())
            {
                if(tempUndoNumber.cardEndLocation == CardState.Open.ToString())
                {
                    // A deck card that was played onto an open column is put back at the
                    // right-hand fan slot (x 2.27). The fan, which shows at most three drawn cards
                    // with only the right-hand one clickable, is rebuilt around it.
                    _selectedCard.tag = CardState.Deck.ToString();
                    _selectedCard.transform.position = new Vector3(2.27f, 2.35f, 1.0f);
                    Debug.Log("Get Here");
                    instance.moveCountnScoreNumber(1, 0);
                    // Full fan: the left card returns to the deck position and is hidden, the
                    // other two shift left to x 1.21 and 1.74, and the restored card takes slot 2
                    // with the only enabled collider, so [a, b, c] becomes [b, c, card].
                    if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 3)
                    {
                        Debug.Log("Inside > 2");
                        _gamePlayScriptNumber.openCount++;
                        _gamePlayScriptNumber.openDeckCardsNumber[0].transform.position = Constants.deckOpenCardPosition;
                        _gamePlayScriptNumber.openDeckCardsNumber[0].SetActive(false);
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber[0] = _gamePlayScriptNumber.openDeckCardsNumber[1];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.21f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber[1] = _gamePlayScriptNumber.openDeckCardsNumber[2];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber[2] = _selectedCard;
                        _gamePlayScriptNumber.openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 2)
                    {
                        // Two cards in the fan: they shift left and the card is appended as the
                        // third, so [a, b] becomes [a, b, card] with a at 1.21 and b at 1.74.
                        Debug.Log("Inside = 1");
                        _gamePlayScriptNumber.openCount++;
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.21f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;

                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber.Add(_selectedCard);
                        _gamePlayScriptNumber.openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 1)
                    {
                        // One card in the fan: it moves to the middle slot and the card is
                        // appended on its right as the clickable one.
                        Debug.Log("Inside = 0");
                        _gamePlayScriptNumber.openCount++;
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
                        _gamePlayScriptNumber.openDeckCardsNumber.Add(_selectedCard);
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = true;
                    }
                    else if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 0)
                    {
                        // Empty fan: the card becomes its only, clickable entry.
                        Debug.Log("Inside = 0");
                        _gamePlayScriptNumber.openCount++;
                        _gamePlayScriptNumber.openDeckCardsNumber.Add(_selectedCard);
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = true;
                    }

                    // The column index is read before the card is removed. The column is then
                    // realigned and setOpenCardFirstObject runs on it, and the card goes back into
                    // the deck list at its recorded original index.
                    selectedIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
                    _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                    _numberCardManagerScript.rearrangeOpenCardPosition(selectedIndex);

                    _numberCardManagerScript.setOpenCardFirstObject(selectedIndex);

                    _numberCardManagerScript.topcornerObjectNumber.Insert(tempUndoNumber.originCardIndex, _selectedCard);
                    _gamePlayScriptNumber._undoStepNumber.Remove(tempUndoNumber);
                    
                }

                else if (tempUndoNumber.cardEndLocation == CardState.Deck.ToString())
                {
                    // Undo of a draw: the drawn card returns to the deck position with its
                    // collider on and is hidden; the fan then shifts right to show the previously
                    // drawn cards.
                    _selectedCard.tag = CardState.Deck.ToString();
                    _selectedCard.transform.position = Constants.deckOpenCardPosition;
                    instance.moveCountnScoreNumber(1, 0);
                    iTween.MoveTo(_selectedCard, iTween.Hash("x", Constants.deckOpenCardPosition.x, "y", Constants.deckOpenCardPosition.y, "z", Constants.deckOpenCardPosition.z, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                    _selectedCard.GetComponent<BoxCollider>().enabled = true;
                    _selectedCard.SetActive(false); 

                    // originCardIndex is the card's position in the deck list. At 3 or more the
                    // fan stays full: [1] moves to the clickable right slot, [0] to the middle,
                    // and the deck card at openCount - 3, taken after the decrement, fills the
                    // left slot. With index 5, openCount goes from 6 to 5 and deck cards 2, 3 and
                    // 4 are shown.
                    if (tempUndoNumber.originCardIndex >= 3)
                    {
                        Debug.Log("Inside > 3");
                        _gamePlayScriptNumber.openCount--;
                        _gamePlayScriptNumber.openDeckCardsNumber[2] = _gamePlayScriptNumber.openDeckCardsNumber[1];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[2].gameObject, iTween.Hash("x", 2.27f, "z", 1.0f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = true;

                        _gamePlayScriptNumber.openDeckCardsNumber[1] = _gamePlayScriptNumber.openDeckCardsNumber[0];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;

                        Debug.Log("Top Open Count: " + (_gamePlayScriptNumber.openCount - 3));
                        int count = _gamePlayScriptNumber.openCount - 3;
                        _gamePlayScriptNumber.openDeckCardsNumber[0] = _numberCardManagerScript.topcornerObjectNumber[count];
                        _gamePlayScriptNumber.openDeckCardsNumber[0].transform.position = new Vector3(1.21f, _gamePlayScriptNumber.openDeckCardsNumber[0].transform.position.y, 1.2f);
                        _gamePlayScriptNumber.openDeckCardsNumber[0].SetActive(true);
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
                    }

                    else if (tempUndoNumber.originCardIndex == 2)
                    {
                        // Index 2 means three cards had been drawn, so the fan drops to two. [a,
                        // b, card] becomes [a, b, b] and then [a, a, b], and RemoveAt(0) leaves
                        // [a, b] with b on the right and clickable.
                        Debug.Log("Inside = 3");
                        _gamePlayScriptNumber.openCount--;
                        _gamePlayScriptNumber.openDeckCardsNumber[2] = _gamePlayScriptNumber.openDeckCardsNumber[1];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[2].gameObject, iTween.Hash("x", 2.27f, "z", 1.0f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = true;

                        _gamePlayScriptNumber.openDeckCardsNumber[1] = _gamePlayScriptNumber.openDeckCardsNumber[0];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1].gameObject, iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber.RemoveAt(0);
                    }
                    else if (tempUndoNumber.originCardIndex == 1)
                    {
                        // Index 1: [a, card] becomes [a, a] and then [a], with a moved to the
                        // right slot and enabled.
                        Debug.Log("Inside = 2");
                        _gamePlayScriptNumber.openCount--;
                        _gamePlayScriptNumber.openDeckCardsNumber[1] = _gamePlayScriptNumber.openDeckCardsNumber[0];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1].gameObject, iTween.Hash("x", 2.27f, "z", 1.0f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = true;

                        _gamePlayScriptNumber.openDeckCardsNumber.RemoveAt(0);
                    }

                    else if (tempUndoNumber.originCardIndex == 0)
                    {
                        // Index 0: the undone card was the only card drawn, so the fan is emptied.
                        Debug.Log("Inside = 1");
                        _gamePlayScriptNumber.openCount--;
                        _gamePlayScriptNumber.openDeckCardsNumber.Clear();
                    }


                    if (_gamePlayScriptNumber.openDeckCardsNumber.Count != _numberCardManagerScript.topcornerObjectNumber.Count)
                    {
                        // When the fan no longer holds the whole deck list, the deck pile is set
                        // back to its normal sprite.
                        _gamePlayScriptNumber.deckSpriteRender.sprite = _gamePlayScriptNumber.deckSprite;
                    }
                    //if down to 0 deck cards
                    if (_gamePlayScriptNumber.openDeckCardsNumber.Count <= 0)
                    {
                        // Back to no drawn cards: the whole undo history is cleared, so the Remove
                        // that follows finds nothing and the button is disabled below.
                        _gamePlayScriptNumber._undoStepNumber.Clear();
                    }

                    _gamePlayScriptNumber._undoStepNumber.Remove(tempUndoNumber);

                }

                else if (tempUndoNumber.cardEndLocation == CardState.Submitted.ToString())
                {
                    // undoing card from slot to deck
                    _selectedCard.tag = CardState.Deck.ToString();
                    // A deck card that was submitted counts as drawn again and is placed at the
                    // right-hand fan slot.
                    _gamePlayScriptNumber.openCount++;

                    _selectedCard.transform.position = new Vector3(2.27f, 2.35f, 1.0f);
                    instance.moveCountnScoreNumber(1, 0);

                    // The card goes back into the fan by appending. When the fan is already full
                    // (origin index 3 or above), the bottom card is pushed out as in the Open case
                    // above.
                    if (tempUndoNumber.originCardIndex < 3)
                    {
                        Debug.Log("Here");
                        _gamePlayScriptNumber.openDeckCardsNumber.Add(_selectedCard);
                        // After the append, a two-card fan moves its first card to the middle, and
                        // a three-card fan moves its first two cards to the left and middle slots;
                        // with one card nothing else moves.
                        if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 2)
                        {
                            iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0], iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                            _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;
                        }
                        else if (_gamePlayScriptNumber.openDeckCardsNumber.Count == 3)
                        {
                            iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0], iTween.Hash("x", 1.21f, "z", 1.0f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                            iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1], iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                            _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                    else
                    {
                        // The pushed-out card returns to the deck position, hidden, with its
                        // collider enabled.
                        _gamePlayScriptNumber.openDeckCardsNumber[0].transform.position = Constants.deckOpenCardPosition;
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = true;
                        _gamePlayScriptNumber.openDeckCardsNumber[0].SetActive(false);
                        _gamePlayScriptNumber.openDeckCardsNumber[0] = _gamePlayScriptNumber.openDeckCardsNumber[1];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[0], iTween.Hash("x", 1.21f, "z", 1.2f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[0].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber[1] = _gamePlayScriptNumber.openDeckCardsNumber[2];
                        iTween.MoveTo(_gamePlayScriptNumber.openDeckCardsNumber[1], iTween.Hash("x", 1.74f, "z", 1.1f, "time", Constants.tweenCardMovement, "easetype", iTween.EaseType.linear));
                        _gamePlayScriptNumber.openDeckCardsNumber[1].GetComponent<BoxCollider>().enabled = false;

                        _gamePlayScriptNumber.openDeckCardsNumber[2] = _selectedCard;
                        _gamePlayScriptNumber.openDeckCardsNumber[2].GetComponent<BoxCollider>().enabled = true;
                    }

                    // The card returns to the deck list at its recorded index and leaves the
                    // submitted list; then each of the first Constants.lastCardValue submitted
                    // lists is realigned.
                    _numberCardManagerScript.topcornerObjectNumber.Insert(tempUndoNumber.originCardIndex, _selectedCard);

                    _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                    //rearrange cards in submit columns after applying undo
                    for (int i = 0; i < Constants.lastCardValue; i++)
                    {
                        _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[i].submitChildList);
                    }

                    _gamePlayScriptNumber._undoStepNumber.Remove(tempUndoNumber);
                }

            }
            else if (tempUndoNumber.cardOriginLocation == CardState.Open.ToString())
            {
                if(tempUndoNumber.cardEndLocation == CardState.Submitted.ToString())
                {
                    // An open card that was submitted goes back to its column. With
                    // originCardIndex 0 or above it is placed cardPosDiffY lower than the card at
                    // that index; with a negative index it takes the position of
                    // lastDisableCardNumber for that column.
                    _selectedCard.tag = CardState.Open.ToString();

                    if (tempUndoNumber.originCardIndex >= 0)
                    {
                        pos = _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].transform.position;
                        // The card at originCardIndex is hidden here; further down a new card-back
                        // object is placed over its spot.
                        _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].SetActive(false);
                        pos.y -= Constants.cardPosDiffY;
                    }
                    else
                    {
                        pos = _numberCardManagerScript.lastDisableCardNumber[tempUndoNumber.originColIndex].transform.position;
                    }

                    _selectedCard.transform.position = pos;
                    selectedIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);
                    placeIndex = tempUndoNumber.originColIndex;                   
                    instance.moveCountnScoreNumber(1, 0);

                    _numberCardManagerScript.removeFromSubmittedCard(_selectedCard);
                    _numberCardManagerScript.setCardInColumn(_selectedCard, placeIndex);
                    _numberCardManagerScript.rearrangeOpenCardPosition(placeIndex);

                    // The submitted list is picked by card value minus 1 from getCardValue, so a
                    // card of value 5 realigns list 4.
                    _numberCardManagerScript.rearrangeSubmmitedCards(_numberCardManagerScript._submitList[_gamePlayScriptNumber.getCardValue(_selectedCard.name) - 1].submitChildList);

                    // The card at originCardIndex is covered again: a new card-back instance is
                    // placed at its position under the card container, the face card is hidden and
                    // untagged, and the back joins the column's list in
                    // setDisableCardObjectNumber.
                    if (tempUndoNumber.originCardIndex >= 0)
                    {
                        pos = _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].transform.position;
                        GameObject tempCard = Instantiate(_numberCardManagerScript.instantiateNumberCardBack, pos, Quaternion.identity) as GameObject;
                        tempCard.transform.parent = _numberCardManagerScript.cardContainerNumberObject.transform;

                        _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].SetActive(false);
                        _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].tag = CardState.Untagged.ToString();
                        _numberCardManagerScript.setDisableCardObjectNumber[tempUndoNumber.originColIndex].Add(tempCard);
                    }

                    _gamePlayScriptNumber._undoStepNumber.Remove(tempUndoNumber);
                }
                else if(tempUndoNumber.cardEndLocation == CardState.Open.ToString())
                {
                    Debug.Log(" Here1: " + _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.endColIndex].Count + "Here: " + tempUndoNumber.endCardIndex);
                    bool isDetach = false;
                    // When the end column's count is above endCardIndex, groupObjects is called on
                    // the moved card and detachChildernInParent runs after the card is placed;
                    // with endCardIndex 2 and a column of 5, this branch is taken.
                    if (_numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.endColIndex].Count > tempUndoNumber.endCardIndex)
                    {
                        Debug.Log("Here");
                        isDetach = true;
                        _numberCardManagerScript.groupObjects(_selectedCard);
                    }

                    _selectedCard.tag = CardState.Open.ToString();

                    // Placement follows the submitted case above, except that the face card at
                    // originCardIndex is also untagged here.
                    if (tempUndoNumber.originCardIndex >= 0)
                    {
                        pos = _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].transform.position;
                        _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].SetActive(false);
                        _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].tag = CardState.Untagged.ToString();

                        pos.y -= Constants.cardPosDiffY;
                    }
                    else
                    {
                        pos = _numberCardManagerScript.lastDisableCardNumber[tempUndoNumber.originColIndex].transform.position;
                    }

                    _selectedCard.transform.position = pos;
                    // selectedIndex is the column the card is in before removal; that column gets
                    // openCardfromColumn and is realigned.
                    selectedIndex = _numberCardManagerScript.getColumnIndex(_selectedCard);

                    // placeIndex is read from the last card still in the origin column, or is the
                    // origin column itself when that column is empty.
                    if (_numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex].Count > 0)
                    {
                        placeIndex = _numberCardManagerScript.getColumnIndex(_numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex].Last());
                    }
                    else
                    {
                        placeIndex = tempUndoNumber.originColIndex;
                    }
                    instance.moveCountnScoreNumber(1, 0);

                    // Order: remove the card from the end column, add it to placeIndex, run
                    // openCardfromColumn on the column it left, detach the group, then realign
                    // both columns.
                    _numberCardManagerScript.removeCardfromColumn(_selectedCard);
                    _numberCardManagerScript.setCardInColumn(_selectedCard, placeIndex);
                    _numberCardManagerScript.openCardfromColumn(selectedIndex);

                    if(isDetach)
                    {
                        Debug.Log("For Detach");
                        _selectedCard.detachChildernInParent(numberCardScriptComponent);
                    }

                    _numberCardManagerScript.rearrangeOpenCardPosition(selectedIndex);
                    _numberCardManagerScript.rearrangeOpenCardPosition(placeIndex);

                    // As in the submitted case, a card-back instance is placed over the origin
                    // card and added to that column's list in setDisableCardObjectNumber.
                    if (tempUndoNumber.originCardIndex >= 0)
                    {
                        pos = _numberCardManagerScript.setOpenColumnObjectNumber[tempUndoNumber.originColIndex][tempUndoNumber.originCardIndex].transform.position;
                        GameObject tempCard = Instantiate(_numberCardManagerScript.instantiateNumberCardBack, pos, Quaternion.identity) as GameObject;
                        tempCard.transform.parent = _numberCardManagerScript.cardContainerNumberObject.transform;
                        _numberCardManagerScript.setDisableCardObjectNumber[tempUndoNumber.originColIndex].Add(tempCard);
                    }

                    _gamePlayScriptNumber._undoStepNumber.Remove(tempUndoNumber);

                }

            }

            _numberCardManagerScript.debugCardShow();
        }
        // Undo stays enabled while any step remains; SetDisable(true) is passed when the history
        // is empty.
        if (_gamePlayScriptNumber._undoStepNumber.Count > 0)
            disableUndoButtonNumber(false);
        else
            disableUndoButtonNumber(true);

        // The flag is cleared only after this pause, so the next undo can start no sooner than 0.3
        // s after this one ends.
        yield return new WaitForSeconds(0.3f);
        isUndoRunningNumber = false;

    }

    public void disableUndoButtonNumber(bool state)
    {
        // Passes state through to the undo button on the game-play script; true disables it.
        _numberCardManagerScript.GetComponent<NumberCardGamePlayScript>().undoButtonNumber.SetDisable(state);
    }



    public void watchVideoStartGame()
    {
        // Marks the video as watched and starts watchVideoContinue by its name.
        videoWatched = true;
        StartCoroutine("watchVideoContinue");
    }

    IEnumerator WatchVideoButton(ButtonEventArgs args)
    {
        Debug.Log("Watch Video Center Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        // This button plays no click sound; when offline, a message dialog appears after 0.3 s and
        // nothing else happens.
        if (!StoreScript.CheckInternetConnection())
        {
            yield return new WaitForSeconds(0.3f);
            StoreScript.showEtceteraDialog("Please connect to Internet");
            yield break;
        }
        // The layer is set to VideoAd before the 0.3 s wait, so checks on the previous layer stop
        // matching while the video call is pending.
        GameEngine.CurrentLayer = "VideoAd";
        yield return new WaitForSeconds(0.3f);
        StoreScript.adMobVideoCall();
    }

    IEnumerator watchVideoContinue()
    {
        yield return new WaitForSeconds(0.01f);

        yield return new WaitForSeconds(buttonEffectTime + 0.1f);
    }

    IEnumerator ReplayButton(ButtonEventArgs args)
    {
        Debug.Log("Replay Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);
        // Replay starts from the game-over screen; the wait here is buttonEffectTime + 0.1 (0.4
        // s), and startGame runs 0.55 s into the splash, just after the swap at 0.54 s.
        GameEngine.CurrentLayer = string.Empty;

        yield return new WaitForSeconds(buttonEffectTime + 0.1f);

        StartCoroutine(splashScreen(0.5f, gameOverScreen, gamePlayScreen, "Game Play"));
        yield return new WaitForSeconds(0.55f);
        _numberCardManagerScript.startGame();
    }

    IEnumerator HomeButton(ButtonEventArgs args)
    {
        Debug.Log("Home Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);
        GameEngine.CurrentLayer = string.Empty;

        yield return new WaitForSeconds(buttonEffectTime + 0.1f);

        StartCoroutine(splashScreen(0.5f, gameOverScreen, mainMenuScreen, "Main Menu"));
        // The interstitial is shown as the splash to the main menu begins, not after it ends.
        StoreScript.AdMobFullScreenAdCall(AdFullScreenGO);
    }

    //Setting Menu
    IEnumerator ResetButton(ButtonEventArgs args)
    {
        Debug.Log("Reset Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

    }

    IEnumerator ResumeButton(ButtonEventArgs args)
    {
        Debug.Log("Resume Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

    }

    //Game Play
    IEnumerator ThreeCardsToggleButton(ButtonEventArgs args)
    {
        Debug.Log("Three Cards Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);
        // Flips three-cards mode and gives the menu and game-play toggles the same sprite.
        if (isThreeCards)
        {
            isThreeCards = false;
            threeCardsButton.sprite = threeCardsOff;
            gpThreeCardsButton.sprite = threeCardsOff;
        }
        else if (!isThreeCards)
        {
            isThreeCards = true;
            threeCardsButton.sprite = threeCardsOn;
            gpThreeCardsButton.sprite = threeCardsOn;
        }
    }

    //Common

    //Back button
    IEnumerator BackButton(ButtonEventArgs args)
    {
        Debug.Log("Back Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);
        // Clears the layer and requests an interstitial, then reverses what SettingButton did,
        // chosen by lastLayer.
        GameEngine.CurrentLayer = string.Empty;

        StoreScript.AdMobRequestInterstitial(AdFullScreenGO);

        if (lastLayer == "Main Menu")
        {
            StartCoroutine(splashScreen(0.5f, settingScreen, mainMenuScreen, "Main Menu"));
        }
        else if (lastLayer == "Game Play")
        {
            // Leaving the game-play settings clears the pause flag and sets startTimer to false on
            // the game-play script.
            isPause = false;
            _numberCardManagerScript.GetComponent<NumberCardGamePlayScript>().startTimer = false;

            StartCoroutine(splashScreen(0.5f, gpSettingScreen, gamePlayScreen, "Game Play"));
            // A container whose name contains Restart also clears all game data and starts a new
            // game 0.55 s later, just after the screen swap at 0.54 s.
            if(args.Container.name.Contains("Restart"))
            {
                _numberCardManagerScript.GetComponent<NumberCardGamePlayScript>().clearAllData();
                yield return new WaitForSeconds(0.55f);
                _numberCardManagerScript.startGame();
            }
        }
        else if (lastLayer == "Game Over")
        {
            StartCoroutine(splashScreen(0.5f, settingScreen, gameOverScreen, "Game Over"));
        }
    }

    IEnumerator MusicButton(ButtonEventArgs args)
    {
        Debug.Log("Music Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // A Music value of 1 means off. A 0 becomes 1 with the off sprite on the pressed button
        // and both music toggles, and a 1 becomes 0 with the on sprite; MusicSFXInit then applies
        // the pair of keys to the audio.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Debug.Log("Music Off");
            PlayerPrefs.SetInt("Music", 1);
            args.Container.GetComponent<SpriteRenderer>().sprite = musicOff;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOff;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOff;
        }
        else if (PlayerPrefs.GetInt("Music") == 1)
        {
            Debug.Log("Music On");
            PlayerPrefs.SetInt("Music", 0);
            args.Container.GetComponent<SpriteRenderer>().sprite = musicOn;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOn;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOn;
        }
        MusicSFXInit();
    }

    IEnumerator SFXButton(ButtonEventArgs args)
    {
        Debug.Log("SFX Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // SFX uses the same Sound key as SoundButton, so both toggle one muted state (1) and call
        // MuteSound or ResumeSound to match.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Debug.Log("Sound Off");
            PlayerPrefs.SetInt("Sound", 1);
            args.Container.GetComponent<SpriteRenderer>().sprite = sfxOff;
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOff;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOff;
            SoundController.MuteSound();
        }
        else if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Debug.Log("Sound On");
            PlayerPrefs.SetInt("Sound", 0);
            args.Container.GetComponent<SpriteRenderer>().sprite = sfxOn;
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOn;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOn;
            SoundController.ResumeSound();
        }

        MusicSFXInit();
    }

    IEnumerator RemoveAdButton(ButtonEventArgs args)
    {
        Debug.Log("Remove Ad Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // readytopurchase is cleared before the purchase call; GetComponent finds StoreScript only
        // if it sits on this same GameObject.
        StoreScript.readytopurchase = false;

        gameObject.GetComponent<StoreScript>().RemoveAdsInApp();
    }

    IEnumerator RestoreButton(ButtonEventArgs args)
    {
        Debug.Log("Restore Button Clicked");
        iTween.PunchScale(args.Container, iTween.Hash("amount", new Vector3(buttonScale, buttonScale, buttonScale), "time", buttonEffectTime));
        SoundController.PlaySound(SoundController.Buttonclick);

        yield return new WaitForSeconds(buttonEffectTime + 0.01f);

        // Same steps as RemoveAdButton, but ends by calling RestoreInApp.
        StoreScript.readytopurchase = false;

        gameObject.GetComponent<StoreScript>().RestoreInApp();
    }

    //---------------------------------------------------------------

    void SoundInit()
    {
        Debug.Log("Sound: " + PlayerPrefs.GetInt("Sound"));
        // Applies the stored Sound key to the two sound buttons and the audio: 1 shows soundOff
        // and mutes, 0 shows soundOn and resumes, and any other value changes nothing.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            soundButton.GetComponent<SpriteRenderer>().sprite = soundOff;
            soundButtonGP.GetComponent<SpriteRenderer>().sprite = soundOff;
            SoundController.MuteSound();
        }
        else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            soundButton.GetComponent<SpriteRenderer>().sprite = soundOn;
            soundButtonGP.GetComponent<SpriteRenderer>().sprite = soundOn;
            SoundController.ResumeSound();
        }
    }

    void MusicSFXInit()
    {
        Debug.Log("Sound: " + PlayerPrefs.GetInt("Sound") + " Music: " + PlayerPrefs.GetInt("Music"));
        // Covers the four combinations of Sound and Music, each 0 or 1, and sets all four toggle
        // sprites. Music 0 passes false to BGSound and Music 1 passes true; Sound 1 adds
        // MuteSound, and ResumeSound is called only when both keys are 0.
        if ((PlayerPrefs.GetInt("Sound") == 1) && (PlayerPrefs.GetInt("Music") == 0))
        {
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOff;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOn;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOff;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOn;
            SoundController.BGSound(false);
            SoundController.MuteSound();
        }
        else if ((PlayerPrefs.GetInt("Music") == 1) && (PlayerPrefs.GetInt("Sound") == 0))
        {
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOn;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOff;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOn;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOff;
            SoundController.BGSound(true);
        }
        else if ((PlayerPrefs.GetInt("Sound") == 1) && (PlayerPrefs.GetInt("Music") == 1))
        {
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOff;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOff;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOff;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOff;
            SoundController.BGSound(true);
            SoundController.MuteSound();
        }
        else if ((PlayerPrefs.GetInt("Sound") == 0) && (PlayerPrefs.GetInt("Music") == 0))
        {
            sfxButton.GetComponent<SpriteRenderer>().sprite = sfxOn;
            musicButton.GetComponent<SpriteRenderer>().sprite = musicOn;
            sfxButtonGP.GetComponent<SpriteRenderer>().sprite = sfxOn;
            musicButtonGP.GetComponent<SpriteRenderer>().sprite = musicOn;
            SoundController.BGSound(false);
            SoundController.ResumeSound();
        }
    }

    //~~~~~Tween Movement~~~~~
    //In One Single Screen
    public void inScreen(GameObject screenName, string layer)
    {
        // The slide helpers set the layer at once, when the tween starts, not when it ends, and
        // move the screen along x only: to inMenu here and to outMenu in outScreen, over
        // iTweenTimer + 0.5 s (0.8 s after setDefaults).
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(screenName, iTween.Hash("x", inMenu, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
    }
    public void inScreen(GameObject screenName, string layer, string oncompleteMetod)
    {
        // This overload takes iTweenTimer + 0.6 s and sends the named method to this GameObject
        // when the move completes.
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(screenName, iTween.Hash("x", inMenu, "time", iTweenTimer + 0.6f,
                                                        "easetype", iTween.EaseType.easeOutQuad,
                                                        "onComplete", oncompleteMetod, "onCompletetarget", gameObject));
    }
    public void outScreen(GameObject screenName, string layer)
    {
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(screenName, iTween.Hash("x", outMenu, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
    }
    public void outScreen(GameObject screenName, string layer, string oncompleteMetod)
    {
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(screenName, iTween.Hash("x", outMenu, "time", iTweenTimer + 0.5f,
                                                        "easetype", iTween.EaseType.easeOutQuad,
                                                        "onComplete", oncompleteMetod, "onCompletetarget", gameObject));
    }

    public void inoutScreen(GameObject inScreenName, GameObject outScreenName, string layer)
    {
        // Moves one screen in and the other out at the same time, both over the same duration.
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(inScreenName, iTween.Hash("x", inMenu, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(outScreenName, iTween.Hash("x", outMenu, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
    }

    public void inoutScreen(GameObject inScreenName, GameObject outScreenName, string layer, float inPos, float outPos)
    {
        GameEngine.CurrentLayer = layer;
        // inPos and outPos replace inMenu and outMenu as the target x values.
        iTween.MoveTo(inScreenName, iTween.Hash("x", inPos, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(outScreenName, iTween.Hash("x", outPos, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
    }
    public void inoutScreen(GameObject inScreenName, GameObject outScreenName, string layer, float inPos, float outPos, string oncompleteMethod)
    {
        GameEngine.CurrentLayer = layer;
        iTween.MoveTo(inScreenName, iTween.Hash("x", inPos, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad));
        // Only the outgoing tween carries the completion callback here, so the named method is
        // sent once.
        iTween.MoveTo(outScreenName, iTween.Hash("x", outPos, "time", iTweenTimer + 0.5f, "easetype", iTween.EaseType.easeOutQuad,
                                                        "onComplete", oncompleteMethod, "onCompletetarget", gameObject));
    }

    public void inoutScreen(GameObject inScreenName, GameObject outScreenName, string layer, string oncompleteMethod)
    {
        GameEngine.CurrentLayer = layer;
        // Here the callback is attached to both tweens, so the named method is sent at the end of
        // each, at about the same moment.
        iTween.MoveTo(inScreenName, iTween.Hash("x", inMenu, "time", iTweenTimer + 0.5f,
                                                        "easetype", iTween.EaseType.easeOutQuad,
                                                        "onComplete", oncompleteMethod, "onCompletetarget", gameObject));
        iTween.MoveTo(outScreenName, iTween.Hash("x", outMenu, "time", iTweenTimer + 0.5f,
                                                        "easetype", iTween.EaseType.easeOutQuad,
                                                        "onComplete", oncompleteMethod, "onCompletetarget", gameObject));
    }


    //~~~~~TWEEN EFFECTS~~~~~
    //Button Effect
    IEnumerator buttonEffect(GameObject button)
    {
        // Shrinks the button to 90% of its scale for 0.03 s, then restores the saved scale, so a
        // scale of 1 goes to 0.9 and back to 1.
        Vector3 oriScale = button.transform.localScale;
        button.transform.localScale = button.transform.localScale * 0.9f;
        yield return new WaitForSeconds(0.03f);
        button.transform.localScale = oriScale;
    }
    //Splash In & Out: seconds, screen to close, screen to open, layer
    IEnumerator splashScreen(float seconds, GameObject close, GameObject open, string layer)
    {
        // The layer stays Wait for the whole transition. The overlay fades in over seconds, and
        // the extra 0.04 s lets it finish before the screens swap behind it. After the fade back
        // out, another 0.2 s passes before the target layer is set, so with 0.5 s the swap happens
        // at 0.54 s and the layer changes at 1.24 s.
        GameEngine.CurrentLayer = "Wait";
        iTween.FadeTo(changeScene, iTween.Hash("alpha", 1, "time", seconds));
        yield return StartCoroutine(GameEngine.Wait(seconds + 0.04f));
        close.SetActive(false);
        open.SetActive(true);
        iTween.FadeTo(changeScene, iTween.Hash("alpha", 0, "time", seconds));
        yield return StartCoroutine(GameEngine.Wait(seconds + 0.2f));
        GameEngine.CurrentLayer = layer;
    }

    IEnumerator splashScreen(float seconds, GameObject close, GameObject open, string layer, GameObject fadeOut, GameObject fadeIn)
    {
        // Variant that fades two given objects instead of changeScene: fadeIn goes opaque before
        // the swap and fadeOut goes clear after it; both waits add 0.04 s, so a 0.5 s transition
        // ends at 1.08 s.
        GameEngine.CurrentLayer = "Wait";
        iTween.FadeTo(fadeIn, iTween.Hash("alpha", 1, "time", seconds));
        yield return StartCoroutine(GameEngine.Wait(seconds + 0.04f));
        close.SetActive(false);
        open.SetActive(true);
        iTween.FadeTo(fadeOut, iTween.Hash("alpha", 0, "time", seconds));
        yield return StartCoroutine(GameEngine.Wait(seconds + 0.04f));
        GameEngine.CurrentLayer = layer;
    }
    //Observe NotificationCentre
    void ButtonObserver()
    {
        // Registers this component with NotificationCentre under each button name; names such as
        // PlayButton, UndoButtonNumber and BackButton match coroutines in this class that take
        // ButtonEventArgs.
        NotificationCentre.Me.AddObserver(this, "PlayButton");
        NotificationCentre.Me.AddObserver(this, "PlayButtonNumber");
        NotificationCentre.Me.AddObserver(this, "SettingButton");
        NotificationCentre.Me.AddObserver(this, "ShareButton");
        NotificationCentre.Me.AddObserver(this, "GameCenterButton");
        NotificationCentre.Me.AddObserver(this, "RemoveAdButton");
        NotificationCentre.Me.AddObserver(this, "RestoreButton");
        NotificationCentre.Me.AddObserver(this, "BackButton");
        NotificationCentre.Me.AddObserver(this, "UndoButton");
        NotificationCentre.Me.AddObserver(this, "UndoButtonNumber");
        NotificationCentre.Me.AddObserver(this, "ThreeCardsToggleButton");
        NotificationCentre.Me.AddObserver(this, "ReplayButton");
        NotificationCentre.Me.AddObserver(this, "HomeButton");
        NotificationCentre.Me.AddObserver(this, "SoundButton");
        NotificationCentre.Me.AddObserver(this, "WatchVideoButton");
        NotificationCentre.Me.AddObserver(this, "PurchaseButton");
    }

    /// <summary>
    /// Writes defaults only for keys that are missing, so stored progress and settings are kept; it
    /// runs in Awake, before SoundInit and the best-score code read these keys.
    /// </summary>
    void playerPrefsInit()
    {
        if (!PlayerPrefs.HasKey("Tutorial")) { PlayerPrefs.SetInt("Tutorial", 0); }

        if (!PlayerPrefs.HasKey("TutorialNumber")) { PlayerPrefs.SetInt("TutorialNumber", 0); }

        // A new install starts with 100 coins, and with Music and Sound at 0, which the toggles
        // treat as on.
        if (!PlayerPrefs.HasKey("Coins")) { PlayerPrefs.SetInt("Coins", 100); }
        if (!PlayerPrefs.HasKey("removead")) { PlayerPrefs.SetInt("removead", 0); }
        if (!PlayerPrefs.HasKey("Music")) { PlayerPrefs.SetInt("Music", 0); }
        if (!PlayerPrefs.HasKey("Sound")) { PlayerPrefs.SetInt("Sound", 0); }

        if (!PlayerPrefs.HasKey("BestScoreABCD")) { PlayerPrefs.SetInt("BestScoreABCD", 0); }
        if (!PlayerPrefs.HasKey("BestTimeABCD")) { PlayerPrefs.SetString("BestTimeABCD", string.Empty); }
        if (!PlayerPrefs.HasKey("BestMoveABCD")) { PlayerPrefs.SetInt("BestMoveABCD", 0); }
        // BestScoreNumber and BestMoveNumber both at 0 is the no-record state that
        // setBestScoreNumber checks for.
        if (!PlayerPrefs.HasKey("BestScoreNumber")) { PlayerPrefs.SetInt("BestScoreNumber", 0); }
        if (!PlayerPrefs.HasKey("BestTimeNumber")) { PlayerPrefs.SetString("BestTimeNumber", string.Empty); }
        if (!PlayerPrefs.HasKey("BestMoveNumber")) { PlayerPrefs.SetInt("BestMoveNumber", 0); }
        if (!PlayerPrefs.HasKey("BestModern")) { PlayerPrefs.SetInt("BestModern", 0); }
        if(!PlayerPrefs.HasKey("GameCount")) { PlayerPrefs.SetInt("GameCount",0); }
    }
}
