/*
 * Polls every frame for an object named "Survey" and caches it with the PasswordPopup found
 * alongside it. The component persists across scene loads, so the check repeats in every scene.
 */
using UnityEngine;

public partial class SurveySecurity : MonoBehaviour {
	private bool foundSurvey;
	private GameObject survey;
	private PasswordPopup passwordPopup;
	private LevelManager levelManager;
	private LevelChecker levelChecker;
	// Use this for initialization
	void Start () {	
		DontDestroyOnLoad (this.gameObject);
		levelManager = FindObjectOfType<LevelManager> ();
		levelChecker = FindObjectOfType<LevelChecker> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.Find ("Survey")) {
			passwordPopup = FindObjectOfType<PasswordPopup> ();
			survey = GameObject.Find ("Survey");
			foundSurvey = true;
		} else {
			foundSurvey = false;
		}

	}

}
