using UnityEngine;

public partial class SurveySecurity : MonoBehaviour {
	private bool foundSurvey;
	private GameObject survey;
	private PasswordPopup pass;
	private LevelManager levelManager;
	private LevelChecker lChecker;
	// Use this for initialization
	void Start () {	
		DontDestroyOnLoad (this.gameObject);
		levelManager = FindObjectOfType<LevelManager> ();
		lChecker = FindObjectOfType<LevelChecker> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.Find ("Survey")) {
			pass = FindObjectOfType<PasswordPopup> ();
			survey = GameObject.Find ("Survey");
			foundSurvey = true;
		} else {
			foundSurvey = false;
		}

	}

}
