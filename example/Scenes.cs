// The scene table: each builder makes a scene's objects and sets the public fields as the Inspector
// would. Art and sound are blank placeholders made by name.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
    public static readonly (string, Action)[] Table =
    {
        ("Splash", Splash), ("PlayerName", PlayerName), ("Menu", Menu), ("Conversation", Conversation),
        ("Game", Game), ("Cannon", Cannon), ("Options", Options)
    };

    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static GameObject ButtonObj(string name, GameObject parent, string caption, bool active = true)
    {
        var button = Obj(name, parent, active);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        Label(name + "Text", button, caption);
        return button;
    }

    static void Splash()
    {
        var music = Obj("MusicManager");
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
        Add<LevelManager>("LevelManager").loadNextLevel = 3;
    }

    // Continue = click SavedLevelUpdates createAccountConinue.
    static void PlayerName()
    {
        Add<LevelManager>("LevelManager");
        var account = Obj("AccountCreation");
        Label("NamePrompt", account, "Enter your name or play as a guest");
        var field = Obj("NameField", account);
        field.AddComponent<Image>();
        field.AddComponent<InputField>().textComponent = Label("UserText", field);
        var guest = Obj("Guest", account);
        guest.AddComponent<Toggle>();
        Label("GuestLabel", guest, "Guest");
        ButtonObj("Continue", account, "Continue");
    }

    // Play = SavedLevelUpdates hasSavedLevels; the level buttons = LevelManager LoadLevel SCENE.
    static void Menu()
    {
        Add<LevelManager>("LevelManager");
        Label("Welcome", null);
        var saved = Obj("SavedLevel");
        ButtonObj("Lev0Button", saved, "Section 1");
        ButtonObj("Lev1Button", saved, "Section 2");
        ButtonObj("Lev2Button", saved, "Section 3");
        ButtonObj("NotyouButton", null, "Not you?");
        ButtonObj("PlayButton", null, "Play");
        ButtonObj("OptionsButton", null, "Options");
        ButtonObj("ExitButton", null, "Exit").AddComponent<ExitGame>();
        var popup = ButtonObj("Survey", null, "Survey").AddComponent<PasswordPopup>();
        popup.password = popup.cancelB = Obj("PasswordPopup", null, false);
        Label("PasswordPrompt", popup.password, "Enter the survey password");
        popup.textField = Obj("PasswordField", popup.password);
        popup.textField.AddComponent<Image>();
        popup.textField.AddComponent<InputField>().textComponent = Label("PasswordText", popup.textField);
        popup.wrongPass = Label("WrongPassword", popup.password, "Wrong password").gameObject;
        ButtonObj("SubmitPassword", popup.password, "Submit");
        ButtonObj("CancelPassword", popup.password, "Cancel");
        Add<DisplayObjects>("DisplayObjects").TEST = TestPanel(false);
    }

    // The pre-test (Menu) or post-test (Cannon) panel: landing, questions and complete screens.
    static GameObject TestPanel(bool post)
    {
        var test = Obj("TEST", null, false);
        var quiz = test.AddComponent<QuestionImplementing>();
        var landing = Obj("Landing", test, !post);
        Label("TestIntro", landing, "Answer five questions about phishing.");
        ButtonObj("StartTest", landing, "Start");
        var questions = Obj("Questions", test, post);
        quiz.questionText = new Text[5];
        quiz.dropDown = new Dropdown[5];
        for (int i = 0; i < 5; i++)
        {
            quiz.questionText[i] = Label("Question" + (i + 1), questions);
            quiz.dropDown[i] = Add<Dropdown>("Answer" + (i + 1), questions);
            quiz.dropDown[i].captionText = Label("Answer" + (i + 1) + "Label", quiz.dropDown[i].gameObject);
        }
        ButtonObj("SubmitTest", questions, "Submit");
        var complete = Obj("Complete", test, false);
        quiz.text = new[]
        {
            Label("PreTestDone", complete, "Thank you for taking the pre-test.").gameObject,
            Label("PostTestDone", complete, "Thank you for taking the post-test. Please take the survey.").gameObject
        };
        quiz.buttons = new[] { ButtonObj("ContinueButton", complete, "Continue"), ButtonObj("SurveyButton", complete, "Take the survey") };
        quiz.quizScreens = new[] { questions, complete, landing };
        return test;
    }

    static void Conversation()
    {
    }

    static void Game()
    {
    }

    static void Cannon()
    {
    }

    // Default = Volume_Slider DefualtButton, Save and exit = Volume_Slider SaveAndExit.
    static void Options()
    {
        var volume = Add<Volume_Slider>("Volume_Slider");
        volume.levelManager = Add<LevelManager>("LevelManager");
        volume.volume_slider = Add<Slider>("VolumeSlider");
        ButtonObj("DefaultButton", null, "Default");
        ButtonObj("SaveButton", null, "Save and exit");
        ButtonObj("BackButton", null, "Back");
    }
}
