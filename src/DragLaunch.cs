using UnityEngine;

/// <summary>
/// Unity adds a BowlingBallMovement automatically, so the GetComponent in Start always finds one.
/// </summary>
[RequireComponent(typeof (BowlingBallMovement))]

public class DragLaunch : MonoBehaviour {

    private BowlingBallMovement ball;
    private Vector3 dragStart;
    private Vector3 dragEnd;
    public float timeStart;
    public float timeEnd;
    public bool hasBallMoved;

    private void Start()
    {
        ball = GetComponent<BowlingBallMovement>();
    }

    void Update ()
    {
        if (ball.inPlay)
            return;
    }

    /// <summary>
    /// Records where and when a drag begins; ignored while the ball is already in play.
    /// </summary>
    public void DragStart()
    {
        hasBallMoved = false;
	    if (ball.inPlay)
        {
            return;
        }
	    dragStart = Input.mousePosition;
	    timeStart = Time.time;
	}
	/// <summary>
	/// Turns the drag into a launch velocity from distance over time.
	/// </summary>
	public void DragEnd()
    {
        if (ball.inPlay)
        {
            return;
        }

        dragEnd = Input.mousePosition;
        timeEnd = Time.time;

        // A press and release in the same frame gives zero duration: no force, so nothing launches.
        float dragDuration = timeEnd - timeStart;
        float launchForceX = dragDuration > 0 ? (dragEnd.x - dragStart.x) / dragDuration : 0;
        float launchForceY = dragDuration > 0 ? (dragEnd.y - dragStart.y) / dragDuration : 0;
        // Example: 200 pixels over 0.5 s is 400 per second, times 0.19 and a fixed step of 1/60 s
        // (not the last frame's time, so every frame rate launches alike) gives about 1.27.
        Vector3 launchVelocity = new Vector3(launchForceX * 0.19f / 60f, launchForceY * 0.19f / 60f, 0);
        ball.setTimeDuration(dragDuration);
        // A zero velocity launches nothing and sets hasBallMoved to true.
        if (launchVelocity == Vector3.zero)
        {
            hasBallMoved = true;
        }
        else
        {
            ball.Launch(launchVelocity);
            hasBallMoved = false;
        }
    }
}
