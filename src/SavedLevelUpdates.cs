/*
 * Persists across scenes and keeps the menu screens in step with stored player data by finding UI
 * objects by name every frame. Start unlocks the stored level and caches the stored name. Update
 * then shows or hides the saved-level buttons according to progress, keeps the name field and
 * guest toggle mutually exclusive on the account screen, and fills the welcome label. Button
 * handlers save the chosen name or reset progress and load the next scene through LevelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SavedLevelUpdates : MonoBehaviour {

	// Use this for initialization
	private LevelManager levelManager;
	private GameObject saveData;
	private GameObject[] levelButtons = new GameObject[3];
	private static bool index;
	private static int level;
	void Start () {
		PlayerPrefsManager.SetLevelUnlocked (PlayerPrefsManager.getIndexOfLevel ());
		// Survives scene loads, so the per-frame lookups in Update run on every later scene, and
		// each one does nothing when its named object is absent.
		DontDestroyOnLoad (this.gameObject);
		levelManager = FindObjectOfType<LevelManager> ();
		level = PlayerPrefsManager.getIndexOfLevel ();
		nameTemp = PlayerPrefsManager.getName ();
	}

	/// <summary>
	/// Holds the typed name until createAccountConinue saves it; createAccount reads it from the
	/// "UserText" label, not from the input field.
	/// </summary>
	public static string nameTemp = string.Empty;
	// Update is called once per frame
	void Update () {
		getPlayerPref ();
		createAccount ();
		displayWelcome ();
	}


	public void getPlayerPref(){
		try {
			MenuSceneCheck ();
		} catch (IndexOutOfRangeException) {
		}
	}

    

	public void hasSavedLevels(){
		levelManager = FindObjectOfType<LevelManager> ();
		PlayerPrefsManager.SetLevelUnlocked (0,true);
		levelManager.LoadNextLevel ();
	}

	public void disableSavedata (){
		saveData.SetActive (true);
	}



	private static bool toggled;
	public void createAccount (){
		if (GameObject.Find ("AccountCreation")) {
			InputField inputField = FindObjectOfType<InputField> ();
			Toggle toggle = FindObjectOfType<Toggle> ();
			// Typing a name turns the guest toggle off and locks it. An empty field unlocks the
			// toggle again.
			if (inputField.text.Length > 0 && inputField.interactable == true) {
				GameObject user = GameObject.Find ("UserText");
				nameTemp = user.GetComponent<Text> ().text;
				toggle.interactable = false;
				toggle.isOn = false;

			} else {
				toggle.interactable = true;
			}

			// Turning the toggle on locks the input field, and the static flag records the choice
			// for createAccountConinue.
			if (toggle.isOn) {
				inputField.interactable = false;
				toggled = true;
			} else {
				toggled = false;
				inputField.interactable = true;
			}
		}
	}

	public void createAccountConinue(){
		// Resets the pre-test display count, then saves "Guest" if the toggle was on and the typed
		// name otherwise.
		PlayerPrefsManager.setDisplayCountPreTest (0);
		if (toggled) {
			PlayerPrefsManager.setname ("Guest");
		} else {
			PlayerPrefsManager.setname (nameTemp);
		}
		levelManager = FindObjectOfType<LevelManager> ();
		levelManager.LoadNextLevel ();
	}

	void displayWelcome(){
		if (GameObject.Find ("Welcome")) {
			GameObject welcome = GameObject.Find ("Welcome");
			Text text = welcome.GetComponent<Text> ();
			text.text = "You're login as " + PlayerPrefsManager.getName ();
		}
	}

	public void MenuSceneCheck() {
	
		// When the stored name equals this fixed string, all three level buttons are shown
		// regardless of progress.
		if (PlayerPrefsManager.getName ().Equals ("cru")) {
			if (GameObject.Find ("SavedLevel")) {
				saveData = GameObject.Find ("SavedLevel");

				if (GameObject.Find ("Lev0Button")) {
					levelButtons [0] = GameObject.Find ("Lev0Button");
					levelButtons [0].SetActive (true);
				}
				if (GameObject.Find ("Lev1Button")) {
					levelButtons [1] = GameObject.Find ("Lev1Button");
					levelButtons [1].SetActive (true);
				}
				if (GameObject.Find ("Lev2Button")) {
					levelButtons [2] = GameObject.Find ("Lev2Button");
					levelButtons [2].SetActive (true);
				}
			}
		} else {

			if (GameObject.Find ("SavedLevel")) {
				saveData = GameObject.Find ("SavedLevel");

				if (GameObject.Find ("Lev0Button")) {
					levelButtons [0] = GameObject.Find ("Lev0Button");
					// Each button needs a higher stored level index: button 0 needs 3, button 1
					// needs 4, button 2 needs 5. With index 4, buttons 0 and 1 show and button 2
					// is hidden.
					if (PlayerPrefsManager.getIndexOfLevel () >= 3) {
						levelButtons [0].SetActive (true);
					} else {
						levelButtons [0].SetActive (false);
					}
				}

				if (GameObject.Find ("Lev1Button")) {
					levelButtons [1] = GameObject.Find ("Lev1Button");
					if (PlayerPrefsManager.getIndexOfLevel () >= 4) {
						levelButtons [1].SetActive (true);
					} else {
						levelButtons [1].SetActive (false);
					}
				}
				if (GameObject.Find ("Lev2Button")) {
					levelButtons [2] = GameObject.Find ("Lev2Button");
					if (PlayerPrefsManager.getIndexOfLevel () >= 5) {
						levelButtons [2].SetActive (true);
					} else {
						levelButtons [2].SetActive (false);
					}
				}
			}
		}
	}

	public void BackToNamePlayerScene(){
		if (GameObject.Find ("NotyouButton")) {
			PlayerPrefsManager.SetLevelUnlocked (0, true);
			levelManager = FindObjectOfType<LevelManager> ();
			levelManager.LoadLevel ("PlayerName");
		}
	}
}
