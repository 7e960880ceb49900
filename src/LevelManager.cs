/*
 * Loads scenes by name or by the next build index, records the furthest scene index each frame,
 * and quits on Escape. When loadNextLevel is non-zero, Start schedules playerName after that many
 * seconds. playerName then sends the player to the PlayerName scene or to the Menu, depending on
 * the stored name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    public float loadNextLevel;
    bool loadingNextLevel;
    string playername;
	// Use this for initialization
	void Start () {
        // The name is read once here, and playerName compares this copy, so a name stored after
        // Start is not seen.
        playername = PlayerPrefsManager.getName();

        // A delay of zero means this scene has no automatic transition.
        if (loadNextLevel == 0)
        {
            return;
        }
        // Invoke runs on scaled time, so a Time.timeScale of 0 holds the call back.
        Invoke("playerName", loadNextLevel);
    }
	
	// Update is called once per frame
	void Update () {
        // Runs every frame; SetLevelUnlocked only raises the stored index, so repeating it is
        // harmless.
        PlayerPrefsManager.SetLevelUnlocked(SceneManager.GetActiveScene().buildIndex);

        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
        

	}

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
        // SceneManager.LoadScene completes on a later frame, so this line still runs in the
        // current scene.
        loadingNextLevel = true;
    }

    public void LoadNextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +1);
        loadingNextLevel = true;
    }

    public bool isNextLevelloaded()
    {
        return loadingNextLevel;
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void loadSurveyURL()
    {
        Application.OpenURL("https://www.surveymonkey.com/r/HFCTH22");
    }

    public void  playerName()
    {
        Debug.Log("player name: " + PlayerPrefsManager.getName());
        // An empty string also covers a key that was never set, since GetString returns empty
        // then.
        if (playername.Equals("cru") || playername.Equals(string.Empty))
        {
            LoadLevel("PlayerName");
        }
        else
        {
            LoadLevel("Menu");
        }
    }


}
