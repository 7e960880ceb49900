// The scene table: each builder makes a scene's objects and sets the public fields as the Inspector
// would. Art and sound are blank placeholders made by name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    /// <summary>
    /// A scene's position here is its build index, used by LoadScene(int), loadedLevel and
    /// OnLevelWasLoaded. Splash at 0 is the one Engine.Start builds, so reordering changes which
    /// scene each number means.
    /// </summary>
    public static readonly (string, Action)[] Table =
    {
        ("Splash", Splash), ("PlayerName", PlayerName), ("Menu", Menu), ("Conversation", Conversation),
        ("Game", Game), ("Cannon", Cannon), ("Options", Options)
    };

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent. An object
    /// made inactive keeps its behaviours from waking until it and its parents are active.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // The Object-to-bool test treats a null parent as none, leaving the object at the root.
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets a fresh object of its own, named as given.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static GameObject ButtonObj(string name, GameObject parent, string caption, bool active = true) =>
        ButtonImage(name, parent, caption, out _, active).gameObject;

    /// <summary>
    /// The Image and Button share one object, and the caption is a child named name plus "Text",
    /// e.g. FailContinue and FailContinueText. The Text goes out so callers can hand it to scripts
    /// that recolour it.
    /// </summary>
    static Image ButtonImage(string name, GameObject parent, string caption, out Text text, bool active = true)
    {
        var button = Add<Image>(name, parent, active);
        button.gameObject.AddComponent<Button>();
        text = Label(name + "Text", button.gameObject, caption);
        return button;
    }

    // A tagged object with a circle collider and its scripts, as prefabs and moving pieces are made.
    static GameObject Thing(string name, string tag, float radius, GameObject parent, float x, float y, params Type[] scripts)
    {
        var thing = Obj(name, parent, true, x, y);
        thing.tag = tag;
        thing.AddComponent<Collider2D>().radius = radius;
        foreach (var script in scripts) thing.AddComponent(script);
        return thing;
    }

    static void Splash()
    {
        var music = Obj("MusicManager");
        // Giving the source a clip makes it play on awake once the builder returns. The same clip
        // object is entry 0 of clipsOfEachLevel below.
        music.AddComponent<AudioSource>().clip = new AudioClip("splash music");
        music.AddComponent<MusicManager>().clipsOfEachLevel = new[]
        {
            music.GetComponent<AudioSource>().clip, new AudioClip("menu music"), new AudioClip("conversation music"),
            new AudioClip("bird game music"), new AudioClip("cannon game music")
        };
        Add<LevelChecker>("LevelChecker");
        Add<TrackLevels>("TrackLevels");
        Add<SavedLevelUpdates>("SavedLevelUpdates");
        Add<SurveySecurity>("SurveySecurity");
        Add<Start_MusicMolify>("Start_MusicMolify");
        // 3 is Conversation's position in Table.
        Add<LevelManager>("LevelManager").loadNextLevel = 3;
        var logo = Add<Effect_MoveBy_A>("Logo");
        // Logo carries both an Image and Effect_MoveBy_A, so show lists it once as an image and
        // once with its position.
        logo.gameObject.AddComponent<Image>();
        logo.ObjectToMove = logo.gameObject;
        logo.MoveY = 2;
        logo.Speed = 1;
        logo.Delay = 0.5f;
    }

    // Continue = click SavedLevelUpdates createAccountConinue.
    static void PlayerName()
    {
        Add<LevelManager>("LevelManager");
        var account = Obj("AccountCreation");
        // Commands find objects by these names through GameObject.Find, so renaming NameField or
        // Guest changes what "type" and "toggle" must name.
        var field = Obj("NameField", account);
        field.AddComponent<Image>();
        field.AddComponent<InputField>().textComponent = Label("UserText", field);
        Add<Toggle>("Guest", account);
    }

    // Play = SavedLevelUpdates hasSavedLevels, Options = LevelManager LoadLevel Options, the level
    // buttons = LevelManager LoadLevel SCENE, Exit = ExitGame ClickExit; in the password popup Submit =
    // PasswordPopup submit and Cancel = PasswordPopup closePass.
    static void Menu()
    {
        Add<LevelManager>("LevelManager");
        Label("Welcome", null);
        var saved = Obj("SavedLevel");
        ButtonObj("Lev0Button", saved, "Section 1");
        ButtonObj("Lev1Button", saved, "Section 2");
        ButtonObj("Lev2Button", saved, "Section 3");
        ButtonObj("NotyouButton", null, "Not you?");
        Add<ExitGame>("ExitGame");
        var popup = ButtonObj("Survey", null, "Survey").AddComponent<PasswordPopup>();
        // The password field and the cancel field point to the same inactive PasswordPopup object.
        popup.password = popup.cancelB = Obj("PasswordPopup", null, false);
        popup.textField = Obj("PasswordField", popup.password);
        popup.textField.AddComponent<Image>();
        popup.textField.AddComponent<InputField>().textComponent = Label("PasswordText", popup.textField);
        popup.wrongPass = Label("WrongPassword", popup.password, "Wrong password").gameObject;
        // The pre-test panel, built inactive, so its QuestionImplementing does not wake until the
        // panel is shown.
        Add<DisplayObjects>("DisplayObjects").TEST = TestPanel(false);
    }

    // The pre-test (Menu) or post-test (Cannon) panel: landing, questions and complete screens. Start =
    // QuestionImplementing thankYouButton, Submit = QuestionImplementing SubmitButton.
    static GameObject TestPanel(bool post)
    {
        var test = Obj("TEST", null, false);
        var quiz = test.AddComponent<QuestionImplementing>();
        // The pre-test opens on Landing and the post-test opens straight on Questions; post
        // chooses which of the two starts active.
        var landing = Label("Landing", test, "Answer five questions about phishing.", !post).gameObject;
        var questions = Obj("Questions", test, post);
        quiz.questionText = new Text[5];
        quiz.dropDown = new Dropdown[5];
        for (int i = 0; i < 5; i++)
        {
            quiz.questionText[i] = Label("Question" + (i + 1), questions);
            quiz.dropDown[i] = Add<Dropdown>("Answer" + (i + 1), questions);
            // Show reads a dropdown through its captionText, so every Dropdown needs this label or
            // show would fail on it.
            quiz.dropDown[i].captionText = Label("Answer" + (i + 1) + "Label", quiz.dropDown[i].gameObject);
        }
        var complete = Obj("Complete", test, false);
        // Entry 0 is the pre-test thank-you and entry 1 the post-test one, matching the two
        // buttons in the same order.
        quiz.text = new[]
        {
            Label("PreTestDone", complete, "Thank you for taking the pre-test.").gameObject,
            Label("PostTestDone", complete, "Thank you for taking the post-test. Please take the survey.").gameObject
        };
        quiz.buttons = new[] { ButtonObj("ContinueButton", complete, "Continue"), ButtonObj("SurveyButton", complete, "Take the survey") };
        // The order is questions, complete, landing, which is not the order they were made.
        quiz.quizScreens = new[] { questions, complete, landing };
        return test;
    }

    // The fader (DarkenScreen on a black Image) with its loading text, shown by DarkenScreen loading.
    static GameObject Fader()
    {
        var fader = Obj("Fader");
        fader.AddComponent<Image>().color = Color.black;
        // LoadingText is a root object, not a child of Fader, and starts inactive.
        fader.AddComponent<DarkenScreen>().text = Label("LoadingText", null, "Loading...", false).gameObject;
        return fader;
    }

    // Talk = click BirdConversations Converstations.
    static void Conversation()
    {
        Add<MyTImeScaleClass>("MyTImeScaleClass");
        var talk = Add<BirdConversations>("BirdConversations");
        talk.levelManager = Add<LevelManager>("LevelManager");
        Fader();
        talk.introduction = Label("Introduction", null, "Lil Red and her friend Norton meet on a sunny morning.", false).gameObject;
        talk.howToPLay = Label("Prompt", null, "Press Talk to hit them up!", false).gameObject;
        talk.buttonEable = ButtonObj("TalkButton", null, "Talk");
        talk.button = talk.buttonEable.GetComponent<Button>();
        // The bubbles start hidden. Each bird's text is a child of its bubble, so it shows only
        // while that bubble is active.
        talk.Bubbles = new[] { Obj("RedBubble", null, false), Obj("NortonBubble", null, false) };
        talk.redBird = Label("RedBirdText", talk.Bubbles[0]);
        talk.birdFriend = Label("NortonText", talk.Bubbles[1]);
    }

    // Help = HowToPlayMenus buttonClicked, buttonClicked2, helpButton; a tip closes with TipsClient
    // disableTips; fail screen and store = ButtonScript CheckIfHealthGreaterThanOne, GoToStore,
    // GoToFailScreen (Back), BuyHealth, RestartStage; the win menu's Next = LevelManager LoadNextLevel.
    static void Game()
    {
        Add<LevelManager>("LevelManager");
        // The AudioSource here has no clip, so nothing plays on awake; the click sound is held in
        // clipA.
        var click = Add<AudioSource>("ButonSound").gameObject.AddComponent<ButonSound>();
        click.clipA = new AudioClip("click");
        Add<Renderer>("Background").gameObject.AddComponent<BackgoundMovement>();

        var player = Thing("Player", "Player", 0.5f, null, -6, -3, typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource));
        var bird = player.AddComponent<BirdCollisions>();
        bird.birdNoise = new[] { new AudioClip("eat"), new AudioClip("hurt"), new AudioClip("fail"), new AudioClip("win") };
        player.AddComponent<PlayerMovements>();
        // TAG sits on the player's spot with radius 3.3, so the two overlap (0 apart, under 3.8)
        // and touch in the first physics step.
        Thing("TAG", "Untagged", 3.3f, null, -6, -3, typeof(TAG)).GetComponent<TAG>().player = player;

        var spawner = Obj("WormSpawning", null, true, 4, -3).AddComponent<WormSpawning>();
        // The templates are made and marked inside the builder while waking is held off, so their
        // scripts never get Awake, and Live and Find skip them; only their copies run.
        spawner.worms = new[]
        {
            Engine.Prefab(Thing("GoodWorm", "Good", 0.3f, null, 0, 0, typeof(WormMovements))),
            Engine.Prefab(Thing("BadWorm", "Bad", 0.3f, null, 0, 0, typeof(WormMovements)))
        };
        // A 0.3 worm touches this 12-radius catcher once its centre is within 12.3 of (-25, -2),
        // i.e. from about x = -12.7 leftward at that height.
        Thing("DeletedItems", "Untagged", 12, null, -25, -2, typeof(DeletedItems));
        var enemyBird = Thing("EnemyBird", "badBird", 0.5f, null, 0, 0, typeof(EnemyBirdMovements), typeof(BadBird));
        // The weight hangs 0.6 below the bird. Prefab marks children too, so the weight becomes
        // part of the enemy template.
        Thing("Weight", "Wheel/Weight", 0.3f, enemyBird, 0, -0.6f, typeof(Projectile));
        Obj("Enemy", null, true, 9, 0.3f).AddComponent<Enemy>().enemyBirdToSpawn = Engine.Prefab(enemyBird);
        Obj("Debris_Movements", null, true, 9, -3).AddComponent<Debris_Movements>().debris =
            Engine.Prefab(Thing("Wheel", "Wheel/Weight", 0.5f, null, 0, 0, typeof(Wheel_Rotation)));

        var help = Add<HowToPlayMenus>("HowToPlayMenus");
        help.howToPlayMenu = Label("HowToPlay1", null, "Fly with the arrow keys. Eat the good worms and dodge the bad ones.", false).gameObject;
        help.howToPlayMenu_2 = Label("HowToPlay2", null, "Three good worms in a row open a tip. Find all five tips to win.", false).gameObject;

        var tips = Add<TipsClient>("TipsClient");
        // The tip screen starts hidden, with the four tip labels under TipText and the awards
        // label beside it.
        tips.objectsTOBeDisabledOR_Enabled_Tips = Obj("Tips", null, false);
        tips.TextObj = Obj("TipText", tips.objectsTOBeDisabledOR_Enabled_Tips);
        tips.TipsText = new[] { Label("TipHeader", tips.TextObj), Label("TipTrap", tips.TextObj), Label("TipDefense", tips.TextObj), Label("TipReward", tips.TextObj) };
        tips.awards = Label("TipAwards", tips.objectsTOBeDisabledOR_Enabled_Tips);

        // The Slider and QuestForPlayer share one object, Progress.
        var quest = Add<Slider>("Progress").gameObject.AddComponent<QuestForPlayer>();
        quest.WinMenu = Label("WinMenu", null, "You found all five tips!", false).gameObject;

        var display = Add<TextDisplay>("TextDisplay");
        Label("HealthText", Add<Image>("Health").gameObject);
        var timer = Label("Timer", null, "", false);
        // The bird and the display share this one Timer label.
        bird.time = timer.gameObject;
        display.time = new[] { timer };
        display.tipCount = Label("TipCount", null);
        display.goodworm = new[] { Label("GoodWorms", null).gameObject };
        display.badWorm = new[] { Label("BadWorms", null).gameObject };
        bird.wormCount = Label("Streak", null);

        var buttons = Add<AudioSource>("ButtonScript").gameObject.AddComponent<ButtonScript>();
        buttons.clip = new AudioClip("buy");
        bird.failMenu = Label("FailScreen", null, "Lil Red needs help!", false).gameObject;
        var store = Obj("Store", null, false);
        // The fail screen and the store are the two menus ButtonScript switches between.
        buttons.StoreMenu = new[] { bird.failMenu, store };
        // These two Images and the two Texts below pair up by index: Continue first, Store second.
        // buttonsColor and defaultTextCol are the Continue pair.
        buttons.inactiveButtons_H_and_S_Zero = new[]
        {
            ButtonImage("FailContinue", bird.failMenu, "Continue", out var continueText),
            ButtonImage("StoreButton", bird.failMenu, "Store", out var storeText)
        };
        buttons.ButtonsTextColor = new[] { continueText, storeText };
        buttons.buttonsColor = buttons.inactiveButtons_H_and_S_Zero[0];
        buttons.defaultTextCol = continueText;
        // The restart caption is written straight into the ButtonScript field through out.
        buttons.restartButton = ButtonImage("RestartButton", bird.failMenu, "Restart", out buttons.restartText);
        buttons.storeDisplayText = new[] { "2 snacks buy 1 health.", "2 snacks buy 1 health and 5 seconds, or 10 seconds at full health." };
        display.StoreDisplay = Label("StoreText", store);
        // One snack counter is in the main view and one inside the store.
        display.snack = new[] { Label("Snacks", null), Label("StoreSnacks", store) };
    }

    // Help closes with QuestionsHowToPlay disabledMenu; aim = Cannon RotateLeft, RotateRight; a drag =
    // mouse, click DragLaunch DragStart, frames, mouse, click DragLaunch DragEnd; answers =
    // QuestionsClient YesButton, NoButton, ExitButton, submitButton (Next); post-test = DisplayObjects
    // goToPost; Restart = LevelManager LoadLevel Cannon.
    static void Cannon()
    {
        Add<MyTImeScaleClass>("MyTImeScaleClass");
        Add<LevelManager>("LevelManager");
        Add<AudioSource>("ButonSound").gameObject.AddComponent<ButonSound>().clipA = new AudioClip("click");
        var help = Add<QuestionsHowToPlay>("QuestionsHowToPlay");
        help.fader = Fader();
        help.howToPlayMenu = Label("HowToPlay", null, "Drag to launch the ball at a coin, then say whether the email is a phish.", false).gameObject;
        // The cannon and the ball below start at the same spot, (-8, -3).
        Obj("Cannon", null, true, -8, -3).AddComponent<Cannon>().speed = 90;

        var ball = Thing("Ball", "Untagged", 0.5f, null, -8, -3, typeof(Rigidbody2D), typeof(DragLaunch), typeof(HT_Explode));
        // The Explosion source is marked a template inside the builder, so it does not play
        // itself. Each copy gets the public clip field and is woken by Clone, so every copy plays
        // "explosion" on awake.
        var explosion = Add<AudioSource>("Explosion");
        explosion.clip = new AudioClip("explosion");
        ball.GetComponent<HT_Explode>().explosion = Engine.Prefab(explosion.gameObject);
        // The ball must already carry a BowlingBallMovement among the components just added; a
        // null here would throw on the next line.
        var movement = ball.GetComponent<BowlingBallMovement>();
        movement.touchPanel = Add<Image>("TouchPanel").gameObject;
        for (int i = 0; i < 5; i++)
        {
            // Five coins along y = -3 at x = -3, -0.5, 2, 4.5 and 7, each with stops at x and x +
            // 1. Every stop is named CoinStop.
            float x = -3 + 2.5f * i;
            var coin = Thing("Coin", "Coin", 0.5f, null, x, -3, typeof(CoinRotation));
            coin.GetComponent<CoinRotation>().rotationSpeed = 180;
            coin.AddComponent<CoinTransformation>().stoppingpoint = new[] { Obj("CoinStop", null, true, x, -3).transform, Obj("CoinStop", null, true, x + 1, -3).transform };
        }

        var client = Add<QuestionsClient>("QuestionsClient");
        // The ball's movement and the questions client share one hidden QuestionMenu.
        var menu = movement.questionMenu = client.questionMenu = Obj("QuestionMenu", null, false);
        client.image = Add<Image>("EmailImage", menu);
        // Ten placeholder sprites named "email 1" to "email 10".
        client.questionImage = Enumerable.Range(1, 10).Select(i => new Sprite("email " + i)).ToArray();
        client.yesButton = ButtonObj("YesButton", menu, "Yes");
        client.noButton = ButtonObj("NoButton", menu, "No");
        client.answerDisplay = (client.AnswerDisplayText = Label("AnswerText", menu)).gameObject;
        client.explanationDisplay = Obj("Explanation", menu);
        client.ExplanationDisplayText = Label("ExplanationText", client.explanationDisplay);
        client.scrollBar = Add<Scrollbar>("ExplanationScroll", client.explanationDisplay);
        // The replay and Next buttons start hidden.
        client.exitButtonReplay = ButtonObj("ExitButton", menu, "Shoot again", false);
        client.exitButton_Text_Next_ = ButtonObj("NextButton", menu, "Next", false);
        client.questionNumber = Label("QuestionsAnswered", menu);
        client.amountAnsweredRight = Label("AnsweredRight", menu);

        // WinMenu is shared by the ball's movement and ChnageToSurvey. Text entry 0 is also the
        // client's win text, and entry 1 is the post-test prompt, paired by index with the two
        // buttons.
        var change = (movement.win_Menu = Obj("WinMenu", null, false)).AddComponent<ChnageToSurvey>();
        change.text = new[] { (client.winText = Label("WinText", movement.win_Menu)).gameObject, Label("PostTestText", movement.win_Menu, "Well done! Now take the post-test.").gameObject };
        change.buttons = new[] { ButtonObj("TakeSurvey", movement.win_Menu, "Take the survey"), ButtonObj("PostTestButton", movement.win_Menu, "Post-test") };
        // One hidden label serves as both the movement's fail menu and the client's fail text.
        movement.fail_Menu = (client.failText = Label("FailMenu", null, "", false)).gameObject;
        Add<DisplayObjects>("DisplayObjects").TEST = TestPanel(true);

        var crates = Add<SpawnCrateAtPosition>("SpawnCrateAtPosition");
        crates.crateObj = Engine.Prefab(Obj("Crate"));
        // The crate template is an empty object, with spots at (-9, -4) and (9, -4).
        crates.objectsInParentPosition = new[] { Obj("CrateSpot", null, true, -9, -4).transform, Obj("CrateSpot", null, true, 9, -4).transform };
        var sky = Add<ReverseNormals>("Sky");
        sky.gameObject.AddComponent<MeshCollider>();
        // The sky's MeshFilter must already exist on it for this to work.
        var mesh = sky.GetComponent<MeshFilter>().mesh = new Mesh();
        mesh.normals = new[] { Vector3.back, Vector3.back, Vector3.back, Vector3.back };
        // Four back-facing normals and two triangles, 0-1-2 and 0-2-3, which share the 0-2 edge,
        // form one quad in submesh 0.
        mesh.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
    }

    // Default = Volume_Slider DefualtButton, Save and exit = Volume_Slider SaveAndExit, Back =
    // LevelManager LoadLevel Menu.
    static void Options()
    {
        var volume = Add<Volume_Slider>("Volume_Slider");
        volume.levelManager = Add<LevelManager>("LevelManager");
        // The Options scene has only these three, which find nothing else by field.
        volume.volume_slider = Add<Slider>("VolumeSlider");
    }
}
