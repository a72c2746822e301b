/*
 * Registers a builder method for each scene name; the engine calls that builder whenever the scene
 * loads, so each load gets fresh objects. The builders share small factories that create named
 * objects placed relative to a parent, and Common adds the camera and sound manager that each
 * scene has. The three game builders go through Game, which makes the score, timer and game-over
 * UI and calls back into a per-scene panel builder partway through. Each game builder then wires
 * its own generator and verifier components to the buttons that callback returned and to the
 * GameScene holder Game filled in.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, with the objects, inspector values and button wiring that the
/// engine would read from the scene file.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Every slideTime field set in this class uses this one value, so all slides share one
    /// duration.
    /// </summary>
    const float SlideTime = 0.5f;
    /// <summary>
    /// The game-over ShakeScreen and each verifier get this value, so they use the same shake
    /// length.
    /// </summary>
    const float ShakeTime = 0.3f;
    /// <summary>
    /// Used by the select-mode OpenPage and by each game scene's OpenRatePage.
    /// </summary>
    const string RatePageURL = "https://apps.example/rate";

    /// <summary>
    /// Must run before the first Engine.Load, because Load looks the name up here and loads nothing
    /// for a name that is missing.
    /// </summary>
    public static void Register() {
        Engine.AddScene("splash", Splash);
        Engine.AddScene("selectmode", SelectMode);
        Engine.AddScene("credits", Credits);
        Engine.AddScene("quickcalculate", QuickCalculate);
        Engine.AddScene("quickcalculate2", QuickCalculate2);
        Engine.AddScene("quicksort", QuickSort);
        // Both sort names use one builder, which adds SortAscending and SortDescending alike, so
        // the objects built for the two names are the same.
        Engine.AddScene("quicksort2", QuickSort);
    }

    // A child sits at its parent's position unless x or y is given.
    static GameObject Make(string name, GameObject parent = null, float x = float.NaN, float y = float.NaN) {
        GameObject item = new GameObject(name);
        // With no parent, an object defaults to (240, 400), the centre of the 480 x 800 screen.
        Vector3 at = new Vector3(240, 400);
        if (parent != null) {
            // This sets only the parent link; the position is still assigned below, in world
            // coordinates taken from the parent.
            item.transform.parent = parent.transform;
            at = parent.transform.position;
        }
        // NaN marks an omitted coordinate, since 0 is a valid one. Make("StarLocation1", gameOver,
        // 120) keeps gameOver's y of -401 and gets x 120, while MakeImage("IntroPanel", null, 720)
        // gets (720, 400).
        item.transform.position = new Vector3(float.IsNaN(x) ? at.x : x, float.IsNaN(y) ? at.y : y);
        return item;
    }

    static Text MakeText(string name, GameObject parent, string text = "") {
        // Texts take no coordinates, so each sits exactly at its parent's position, or at the
        // centre when it has no parent.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image MakeImage(string name, GameObject parent = null, float x = float.NaN, float y = float.NaN) {
        Image image = Make(name, parent, x, y).AddComponent<Image>();
        // Each image gets a sprite named after its object, which is the name Show prints in
        // parentheses.
        image.sprite = new Sprite(name);
        return image;
    }

    static Button MakeButton(string name, GameObject parent, params UnityAction[] calls) {
        // A button is built on an image object, so it also carries a sprite. Listeners are added
        // in the order given, and a click runs them in that order.
        Button button = MakeImage(name, parent).gameObject.AddComponent<Button>();
        foreach (UnityAction call in calls) {
            button.onClick.AddListener(call);
        }
        return button;
    }

    /// <summary>
    /// Requires the item's transform to be a RectTransform; otherwise the cast throws
    /// InvalidCastException.
    /// </summary>
    static void SetSize(Component item, float width, float height) {
        ((RectTransform)item.transform).sizeDelta = new Vector2(width, height);
    }

    // Every scene has a camera and the sound effects.
    static SFXManager Common() {
        // Each call makes new camera and AudioManager objects, and each scene builder calls it
        // once.
        Make("Main Camera").AddComponent<Camera>();
        // Returned so that SelectMode can wire PlayButtonClick to the mode buttons and Game can
        // hand this object to the verifiers and RandomOrder.
        SFXManager sfx = Make("AudioManager").AddComponent<SFXManager>();
        sfx.buttonClick = new AudioClip("click");
        sfx.buttonMelody = new[] { new AudioClip("melody1"), new AudioClip("melody2"), new AudioClip("melody3") };
        sfx.right = new AudioClip("right");
        sfx.wrong = new AudioClip("wrong");
        sfx.timeOut = new AudioClip("timeout");
        sfx.newRecord = new AudioClip("newrecord");
        sfx.oldRecord = new AudioClip("oldrecord");
        return sfx;
    }

    /// <summary>
    /// Builds one list entry; isLocked keeps its default unless the caller sets it, as ModeList
    /// does for Coming Soon.
    /// </summary>
    static ConfigUnlockMode.GameModeList Mode(string modeName, string prefsName, string nextSceneName, int param1, int unlockStar, string description) {
        return new ConfigUnlockMode.GameModeList {
            modeName = modeName, prefsName = prefsName, nextSceneName = nextSceneName,
            nextSceneParam1 = param1, unlockStar = unlockStar, description = description,
        };
    }

    static GameObject ModeList() {
        // A new object is made on each call, so Splash and SelectMode each hold their own copy of
        // the same list.
        GameObject config = Make("ConfigUnlockMode");
        // Coming Soon leads back to selectmode and needs 0 stars, yet it is locked explicitly.
        ConfigUnlockMode.GameModeList comingSoon = Mode("Coming Soon", "comingsoon", "selectmode", 0, 0, "New modes are on their way.");
        comingSoon.isLocked = true;
        // The three calculate modes of each kind pass nextSceneParam1 values of 1, 2 and 3 into a
        // shared scene. unlockStar rises by 3 per entry, from 0 to 21, and the nine entries match
        // SelectMode's nine buttons in order.
        config.AddComponent<ConfigUnlockMode>().mode = new[] {
            Mode("Plus Mastery", "quickplus", "quickcalculate", 1, 0, "Tell whether each sum is less than, equal to or greater than the number beside it."),
            Mode("Hyper Subtract", "quicksubtract", "quickcalculate", 2, 3, "Tell whether each difference is less than, equal to or greater than the number beside it."),
            Mode("Swift Multiply", "quickmultiply", "quickcalculate", 3, 6, "Tell whether each product is less than, equal to or greater than the number beside it."),
            Mode("Perfect Sort", "quicksort", "quicksort", 1, 9, "Tap the four numbers from the smallest to the largest."),
            Mode("Plus Advance", "quickplus2", "quickcalculate2", 1, 12, "Pick the number missing from each sum."),
            Mode("Subtract Advance", "quicksubtract2", "quickcalculate2", 2, 15, "Pick the number missing from each difference."),
            Mode("Multiply Advance", "quickmultiply2", "quickcalculate2", 3, 18, "Pick the number missing from each product."),
            Mode("Sort Advance", "quicksort2", "quicksort2", 2, 21, "Tap the four numbers from the largest to the smallest."),
            comingSoon,
        };
        return config;
    }

    static void Splash() {
        Common();
        // No Text, Button or Image is built here, so right after this scene loads Show prints only
        // the scene name.
        GameObject init = Make("GameInit");
        // GameInit receives the holder object, not the ConfigUnlockMode component on it.
        init.AddComponent<GameInit>().configUnlockMode = ModeList();
        init.AddComponent<LoadLevelInBackground>();
    }

    static void SelectMode() {
        // The sound manager is kept so that each mode button can play the click sound.
        SFXManager sfx = Common();
        GameObject config = ModeList();
        // All the select-mode controllers live on this one object, and those with a UIManager
        // field are given this object back.
        GameObject ui = Make("UIManager");
        LoadModeData data = ui.AddComponent<LoadModeData>();
        OpenLeaderboard leaderboard = ui.AddComponent<OpenLeaderboard>();
        leaderboard.UIManager = ui;
        TrackOpenCredit credit = ui.AddComponent<TrackOpenCredit>();
        OpenPage page = ui.AddComponent<OpenPage>();
        page.androidRatePageURL = RatePageURL;
        ExitGame exit = ui.AddComponent<ExitGame>();
        // Here the back action is exitGame; Credits and the game scenes each choose a different
        // action.
        exit.backButtonAction = ExitGame.BackButtonAction.exitGame;
        exit.UIManager = ui;

        data.configUnlockMode = config;
        data.UIManager = ui;
        data.slideTime = SlideTime;
        data.unlockedLevel = new Sprite("unlockedLevel");
        data.lockedLevel = new Sprite("lockedLevel");
        data.newLevel = new Sprite("newLevel");
        data.unlockedStar = new Sprite("unlockedStar");
        data.lockedStar = new Sprite("lockedStar");
        data.textTotalStar = MakeText("TotalStar", null, "0");
        // One entry per ModeList entry. Every part of a mode button sits at the button's position,
        // which is the screen centre because the button has no parent.
        data.buttons = new LoadModeData.ButtonList[9];
        for (int i = 0; i < data.buttons.Length; i++) {
            string name = "Mode" + (i + 1);
            LoadModeData.ButtonList entry = new LoadModeData.ButtonList();
            // The click sound is the only listener added to a mode button here.
            entry.theButton = MakeButton(name, null, sfx.PlayButtonClick);
            GameObject button = entry.theButton.gameObject;
            entry.name = MakeText(name + "Name", button);
            entry.starneeded = MakeText(name + "StarsNeeded", button);
            entry.star = MakeImage(name + "Star", button);
            entry.starList = Make(name + "Stars", button);
            // Hidden, so its five star images are inactive and Show skips them until starList is
            // activated.
            entry.starList.SetActive(false);
            entry.stars = new GameObject[5];
            for (int j = 0; j < 5; j++) {
                entry.stars[j] = MakeImage(name + "Star" + (j + 1), entry.starList).gameObject;
            }
            entry.lockIcon = MakeImage(name + "Lock", button).gameObject;
            data.buttons[i] = entry;
        }
        // Index 8 is the ninth button, matching Coming Soon as the ninth ModeList entry; its own
        // Mode9 sprite is replaced by newLevel.
        data.buttons[8].theButton.image.sprite = data.newLevel;

        GameObject background = MakeImage("IntroBackground").gameObject;
        // Starts inactive, and is shared by SlideIntroPanel and LoadModeData.
        background.SetActive(false);
        // At x 720, past the screen's right edge, so Show skips the panel and the children placed
        // at its position. Engine.Click still reaches its buttons, because it checks only whether
        // they are active.
        GameObject intro = MakeImage("IntroPanel", null, 720).gameObject;
        SlideIntroPanel slideIntro = intro.AddComponent<SlideIntroPanel>();
        slideIntro.slideTime = SlideTime;
        slideIntro.direction = 1;
        slideIntro.introPanel = intro;
        slideIntro.introPanelBackground = background;
        data.introPanel = intro;
        data.introPanelBackground = background;
        data.introText = MakeText("IntroText", intro);
        data.introOKButton = MakeButton("IntroOK", intro);
        // Cancel slides the panel out through the same SlideIntroPanel that holds the panel and
        // its background.
        data.introCancelButton = MakeButton("IntroCancel", intro, slideIntro.SlideOut);

        GameObject creditsLoader = Make("CreditsLoader");
        LoadLevelWithLoadingPanel loader = creditsLoader.AddComponent<LoadLevelWithLoadingPanel>();
        // LoadLevel shares the loader's object; the Credits button below loads through
        // LoadLevelWithLoadingPanel.
        creditsLoader.AddComponent<LoadLevel>();
        MakeButton("Leaderboards", null, leaderboard.ShowAllLeaderboard);
        MakeButton("Rate", null, page.OpenRatePage);
        // Listeners run in order: the credit tracking first, then the load of the credits scene.
        MakeButton("Credits", null, credit.TrackOpenCreditPanel, () => loader.LoadLevel("credits"));

        // A single loading panel, made last, is shared by LoadModeData and the credits loader.
        GameObject loading = LoadingPanel();
        data.loadingPanel = loading;
        loader.loadingPanel = loading;
        loader.slideTime = SlideTime;
    }

    static GameObject LoadingPanel() {
        Image loading = MakeImage("LoadingPanel");
        loading.gameObject.AddComponent<SlideLoadingPanel>().slideTime = SlideTime;
        return loading.gameObject;
    }

    static void Credits() {
        Common();
        GameObject ui = Make("UIManager");
        OpenPage page = ui.AddComponent<OpenPage>();
        // The Back button and ExitGame both lead to selectmode, the first through LoadLevelV2 and
        // the second through backToPreviousScene.
        LoadLevelV2 back = ui.AddComponent<LoadLevelV2>();
        back.sceneName = "selectmode";
        ExitGame exit = ui.AddComponent<ExitGame>();
        exit.backButtonAction = ExitGame.BackButtonAction.backToPreviousScene;
        exit.previousSceneName = "selectmode";
        exit.UIManager = ui;

        GameObject canvas = Make("Canvas");
        // A 480 x 800 canvas and a 300 x 800 credit panel are both handed to AutoScaleCreditPanel.
        SetSize(canvas.transform, 480, 800);
        Image creditPanel = MakeImage("CreditPanel");
        SetSize(creditPanel, 300, 800);
        AutoScaleCreditPanel scale = creditPanel.gameObject.AddComponent<AutoScaleCreditPanel>();
        scale.creditPanel = creditPanel.gameObject;
        scale.Canvas = canvas;
        SlideGUIElement slideCredits = creditPanel.gameObject.AddComponent<SlideGUIElement>();
        slideCredits.slideDirection = -1;
        slideCredits.slideTime = SlideTime;
        MakeText("CreditText", creditPanel.gameObject, "Design, code, art and sound by the team. Thanks for playing!");

        // Starts at x 720, off the right edge, like the intro panel in SelectMode, so Show skips
        // it and its buttons.
        GameObject links = MakeImage("LinksPanel", null, 720).gameObject;
        SlidePanelHorizontal slideLinks = links.AddComponent<SlidePanelHorizontal>();
        slideLinks.slideTime = SlideTime;
        MakeButton("FacebookPage", links, page.OpenFacebookPage);
        MakeButton("Website", links, () => page.OpenURL("https://apps.example/more"));
        // LinksBack mirrors Links: it slides the links panel with 1 where Links used -1, then
        // calls ResetOpposite on the credit panel's slider.
        MakeButton("LinksBack", links, () => slideLinks.SlideInHorizontally(1), slideCredits.ResetOpposite);

        // Links slides the credit panel out before it slides the links panel in.
        MakeButton("Links", null, slideCredits.SlideOutOfScreen, () => slideLinks.SlideInHorizontally(-1));
        MakeButton("Back", null, back.LoadScene);
        LoadingPanel();
    }

    /// <summary>What the four game scenes share; the question panel is filled in per scene.</summary>
    class GameScene {
        /// <summary>
        /// Game fills these in build order. When buildPanel runs, ui, audioManager, configStar,
        /// mainPanel, panel and currentPoint are set, while gameOverPanel, loadingPanel, newPoint
        /// and bestPoint are still null.
        /// </summary>
        public GameObject ui, configStar, audioManager, mainPanel, panel, gameOverPanel, loadingPanel;
        public Text currentPoint, newPoint, bestPoint;
    }

    /// <summary>
    /// Builds the UI the game scenes share, calls buildPanel partway through for the scene's own
    /// question objects, and then wires the shared components to everything it built. The buttons
    /// buildPanel returns become the answer buttons of CountTime and RandomButtonColor, and the
    /// scene builders read them back from CountTime.
    /// </summary>
    static GameScene Game(string panelName, Func<GameScene, Button[]> buildPanel) {
        GameScene scene = new GameScene();
        // Only the sound manager's object is kept, for the verifiers and RandomOrder.
        scene.audioManager = Common().gameObject;
        GameObject ui = scene.ui = Make("UIManager");
        RecordManager record = ui.AddComponent<RecordManager>();
        ui.AddComponent<AdsManager>();
        CountTime countTime = ui.AddComponent<CountTime>();
        ShowRecord showRecord = ui.AddComponent<ShowRecord>();
        SwitchLevel switchLevel = ui.AddComponent<SwitchLevel>();
        OpenLeaderboard leaderboard = ui.AddComponent<OpenLeaderboard>();
        ui.AddComponent<StringNameToLeaderboard>();
        ExitGame exit = ui.AddComponent<ExitGame>();
        RandomButtonColor buttonColor = ui.AddComponent<RandomButtonColor>();
        ButtonLeaderboardController allLeaderboards = ui.AddComponent<ButtonLeaderboardController>();
        OpenRatePage ratePage = ui.AddComponent<OpenRatePage>();
        ButtonFacebookController share = ui.AddComponent<ButtonFacebookController>();
        scene.configStar = Make("ConfigStar");
        CountStar countStar = scene.configStar.AddComponent<CountStar>();

        Image mainPanel = MakeImage("MainPanel");
        scene.mainPanel = mainPanel.gameObject;
        scene.currentPoint = MakeText("CurrentPoint", scene.mainPanel, "0");
        Image timeBar = MakeImage("TimeBar", scene.mainPanel);
        SetSize(timeBar, 400, 20);
        // The per-scene question container, named Expressions, Equation or Numbers, placed at
        // mainPanel's position.
        scene.panel = Make(panelName, scene.mainPanel);
        // Called here, so the question objects come after CurrentPoint and TimeBar in the scene's
        // object order, which is also the order Show prints.
        Button[] answerButtons = buildPanel(scene);

        // At y -401, below the screen, and inactive, so neither Show nor Engine.Click reaches it
        // or its children until a component activates it.
        GameObject gameOver = scene.gameOverPanel = MakeImage("GameOverPanel", null, 240, -401).gameObject;
        gameOver.SetActive(false);
        scene.newPoint = MakeText("NewPoint", gameOver);
        scene.bestPoint = MakeText("BestPoint", gameOver);
        Image[] stars = new Image[5];
        for (int i = 0; i < 5; i++) {
            stars[i] = MakeImage("Star" + (i + 1), gameOver);
            // All five star images start hidden and are handed to CountStar.
            stars[i].gameObject.SetActive(false);
        }
        Image starBar = MakeImage("StarBar", gameOver);
        SetSize(starBar, 300, 20);
        GameObject[] starLocations = new GameObject[5];
        for (int i = 0; i < 5; i++) {
            // Places markers at x 120, 180, 240, 300 and 360, each at the panel's y of -401.
            starLocations[i] = Make("StarLocation" + (i + 1), gameOver, 120 + 60 * i);
        }
        Text newPointIndicator = MakeText("NewPointIndicator", gameOver, "NEW");
        Text bestPointIndicator = MakeText("BestPointIndicator", gameOver, "BEST");
        Image pugFace = MakeImage("PugFace", gameOver);
        Image newRecordEffect = MakeImage("NewRecordEffect", gameOver);
        // Only the new-record effect starts hidden; the old-record effect and the tears stay
        // active under the hidden panel.
        newRecordEffect.gameObject.SetActive(false);
        Image oldRecordEffect = MakeImage("OldRecordEffect", gameOver);
        GameObject tears = MakeImage("Tears", gameOver).gameObject;
        MakeImage("WinRays", gameOver).gameObject.AddComponent<RotateWinEffect>();
        ShakeScreen shake = gameOver.AddComponent<ShakeScreen>();
        shake.x = 10;
        shake.y = 10;
        shake.shakeTime = ShakeTime;
        // ShakeScreen sits on the game-over panel but targets the pug face.
        shake.target = pugFace.gameObject;
        // Retry and Home both go through SwitchLevel, and Home names selectmode.
        MakeButton("Retry", gameOver, switchLevel.ReloadThisLevel);
        MakeButton("Home", gameOver, () => switchLevel.SwitchToLevel("selectmode"));
        MakeButton("Leaderboard", gameOver, leaderboard.ShowThisLevelLeaderboard);
        MakeButton("AllLeaderboards", gameOver, () => allLeaderboards.OpenLeaderboard(""));
        MakeButton("Share", gameOver, share.ShareScreenshotToFB);
        MakeButton("RatePage", gameOver, ratePage.OpenPage);
        MakeButton("ResetRecord", gameOver, record.ResetRecord);
        scene.loadingPanel = LoadingPanel();

        // The wiring comes after all objects exist, because these fields refer to them.
        record.autoLoadGameMode = true;
        record.pugFace = pugFace;
        record.newRecordEffect = newRecordEffect;
        record.oldRecordEffect = oldRecordEffect;
        record.tears = tears;
        record.pugHappyFace = new Sprite("pugHappyFace");
        record.pugSadFace = new Sprite("pugSadFace");
        countTime.totalTime = 5;
        countTime.timeBar = timeBar;
        countTime.UIManager = ui;
        countTime.answerButton = answerButtons;
        showRecord.starLocation = starLocations;
        showRecord.starBar = starBar;
        showRecord.newPointIndicator = newPointIndicator.gameObject;
        // ShowRecord takes each indicator twice, once as its object and once as its Text.
        showRecord.newPointText = newPointIndicator;
        showRecord.bestPointIndicator = bestPointIndicator.gameObject;
        showRecord.bestPointText = bestPointIndicator;
        // ConfigStar and UIManager here are the same objects that CountStar and the verifiers use.
        showRecord.ConfigStar = scene.configStar;
        showRecord.UIManager = ui;
        switchLevel.gameOverPanel = gameOver;
        switchLevel.newRecordEffect = newRecordEffect.gameObject;
        switchLevel.slideTime = SlideTime;
        switchLevel.UIManager = ui;
        leaderboard.useThisLevelName = true;
        leaderboard.UIManager = ui;
        // In a game scene the back action is quitToGameOverPanel.
        exit.backButtonAction = ExitGame.BackButtonAction.quitToGameOverPanel;
        exit.UIManager = ui;
        buttonColor.answerButtons = answerButtons;
        buttonColor.mainPanel = scene.mainPanel;
        // Button and panel colours pair by index: a red, a blue and a green, each with a lighter
        // panel tint.
        buttonColor.colors = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.2f, 0.5f, 0.9f), new Color(0.2f, 0.7f, 0.3f) };
        buttonColor.panelColors = new[] { new Color(1f, 0.85f, 0.85f), new Color(0.85f, 0.9f, 1f), new Color(0.85f, 1f, 0.85f) };
        buttonColor.currentPointText = scene.currentPoint;
        ratePage.urlToRatePage = RatePageURL;
        share.newPointText = scene.newPoint;
        // Five values, each double the one before, one per star image.
        countStar.stepPoints = new[] { 5, 10, 20, 40, 80 };
        countStar.stars = stars;
        countStar.UIManager = ui;
        return scene;
    }

    // The verifiers share their field names, as the inspector sees them.
    static void Verifier(dynamic verifier, GameScene scene) {
        // Takes dynamic so one method can fill VerifyExpression, VerifyEquation and VerifyOrder,
        // which share no declared type here. Field names bind at run time, so a renamed field
        // throws RuntimeBinderException when the scene is built, not at compile time. Must be
        // called after Game returns, once gameOverPanel, loadingPanel, newPoint and bestPoint are
        // set.
        verifier.mainPanel = scene.mainPanel;
        verifier.gameOverPanel = scene.gameOverPanel;
        verifier.loadingPanel = scene.loadingPanel;
        verifier.currentPointText = scene.currentPoint;
        verifier.newPointText = scene.newPoint;
        verifier.bestPointText = scene.bestPoint;
        verifier.shakeTime = ShakeTime;
        verifier.slideTime = SlideTime;
        verifier.UIManager = scene.ui;
        verifier.ConfigStar = scene.configStar;
        verifier.AudioManager = scene.audioManager;
    }

    static void Generator(dynamic generator, int curve, int randomValue, int randomRange, GameObject ui) {
        // Also dynamic, for the same reason. Plus and subtract use curve 10, value 50 and range
        // 10; multiply uses 10, 10 and 5; both sorts use 40, 50 and 10.
        generator.curve = curve;
        generator.randomValue = randomValue;
        generator.randomRange = randomRange;
        generator.UIManager = ui;
    }

    static void Calculators(GameObject ui) {
        // Both calculate scenes add all three operators and RandomNumber, whichever mode was
        // chosen.
        Generator(ui.AddComponent<RandomPlus>(), 10, 50, 10, ui);
        Generator(ui.AddComponent<RandomSubtract>(), 10, 50, 10, ui);
        Generator(ui.AddComponent<RandomMultiply>(), 10, 10, 5, ui);
        ui.AddComponent<RandomNumber>();
    }

    static void QuickCalculate() {
        // Assigned inside the lambda when Game calls it, so both are set once Game returns; the
        // button lambdas read verify only when a button is clicked.
        RandomExpression expression = null;
        VerifyExpression verify = null;
        GameScene scene = Game("Expressions", s => {
            expression = s.ui.AddComponent<RandomExpression>();
            verify = s.ui.AddComponent<VerifyExpression>();
            Calculators(s.ui);
            expression.leftExpression = MakeText("Left", s.panel);
            expression.rightExpression = MakeText("Right", s.panel);
            // Less, Equal and Greater pass l, e and g.
            return new[] {
                MakeButton("Less", s.panel, () => verify.VerifyResult("l")),
                MakeButton("Equal", s.panel, () => verify.VerifyResult("e")),
                MakeButton("Greater", s.panel, () => verify.VerifyResult("g")),
            };
        });
        expression.autoLoadExpressionType = true;
        expression.slideDirection = RandomExpression.SlideDirections.left;
        expression.slideTime = SlideTime;
        // Reads the buttons back from CountTime, so RandomExpression, VerifyExpression and
        // CountTime all get the three buttons made above.
        expression.answerButton = verify.answerButton = scene.ui.GetComponent<CountTime>().answerButton;
        expression.UIManager = scene.ui;
        expression.expressions = scene.panel;
        Verifier(verify, scene);
    }

    static void QuickCalculate2() {
        RandomEquation equation = null;
        VerifyEquation verify = null;
        GameScene scene = Game("Equation", s => {
            equation = s.ui.AddComponent<RandomEquation>();
            verify = s.ui.AddComponent<VerifyEquation>();
            Calculators(s.ui);
            equation.leftExpressionText = MakeText("Left", s.panel);
            equation.rightExpressionText = MakeText("Right", s.panel);
            // Three option buttons, each with its text child placed at the button's position.
            equation.optionButtons = new RandomEquation.OptionButtonList[3];
            for (int i = 0; i < 3; i++) {
                Button option = MakeButton("Option" + (i + 1), s.panel);
                equation.optionButtons[i] = new RandomEquation.OptionButtonList {
                    theButton = option, name = MakeText("Option" + (i + 1) + "Text", option.gameObject),
                };
            }
            // The option buttons, in order, become the answer buttons.
            return Array.ConvertAll(equation.optionButtons, o => o.theButton);
        });
        equation.autoLoadEquationType = true;
        equation.slideTime = SlideTime;
        equation.UIManager = scene.ui;
        equation.equation = scene.panel;
        // VerifyEquation gets the same buttons through CountTime.
        verify.optionButton = scene.ui.GetComponent<CountTime>().answerButton;
        Verifier(verify, scene);
    }

    static void QuickSort() {
        // Serves both quicksort and quicksort2.
        RandomOrder order = null;
        GameScene scene = Game("Numbers", s => {
            order = s.ui.AddComponent<RandomOrder>();
            // VerifyOrder is not kept in a variable; it is found again with GetComponent below.
            s.ui.AddComponent<VerifyOrder>();
            Generator(s.ui.AddComponent<SortAscending>(), 40, 50, 10, s.ui);
            Generator(s.ui.AddComponent<SortDescending>(), 40, 50, 10, s.ui);
            s.ui.AddComponent<RandomSort>();
            order.answerButton = new RandomOrder.AnswerButtonList[4];
            // The two arrays have four slots each, and each slot gets a fresh GeneratedNumber so
            // that none of them is null.
            order.randomedNumber = new RandomOrder.GeneratedNumber[4];
            for (int i = 0; i < 4; i++) {
                Button number = MakeButton("Number" + (i + 1), s.panel);
                order.answerButton[i] = new RandomOrder.AnswerButtonList {
                    theButton = number, name = MakeText("Number" + (i + 1) + "Text", number.gameObject),
                };
                order.randomedNumber[i] = new RandomOrder.GeneratedNumber();
            }
            return Array.ConvertAll(order.answerButton, a => a.theButton);
        });
        order.autoLoadSortDirection = true;
        order.slideTime = SlideTime;
        order.buttons = scene.panel;
        order.UIManager = scene.ui;
        order.AudioManager = scene.audioManager;
        Verifier(scene.ui.GetComponent<VerifyOrder>(), scene);
    }
}
