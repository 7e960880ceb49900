using UnityEngine;

public class SurveySecurity : MonoBehaviour {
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

	public void GoToSurveyLink(){
		// Shows the password popup on the survey screen until both the pre- and post-test files
		// exist; otherwise it opens the survey link.
		if (foundSurvey && _XMLDataStorageClient.returnPath()==false) {
			pass.getpass ().SetActive (true);
		} else {
			levelManager.loadSurveyURL ();
		}
	}

}
