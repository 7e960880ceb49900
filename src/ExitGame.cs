using UnityEngine;

/// <summary>
/// Quits the application from a UI button.
/// </summary>
public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Application.Quit does nothing in the editor.
    /// </summary>
    public void ClickExit()
    {
        Application.Quit();
    }
}
