using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour yet; the ball field is never set.
/// </summary>
public class QuestionButton : MonoBehaviour {

    BowlingBallMovement ball;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
