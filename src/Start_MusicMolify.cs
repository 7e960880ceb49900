using UnityEngine;

public class Start_MusicMolify : MonoBehaviour {

	private MusicManager music;

	// Use this for initialization
	void Start () {
		music = FindObjectOfType<MusicManager> ();
		// Checked because a scene can run without a MusicManager; the saved master volume is
		// applied only when one exists.
		if (music) {
			float volume = PlayerPrefsManager.GetMasterVolume ();
			music.ChangeVolume (volume);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
