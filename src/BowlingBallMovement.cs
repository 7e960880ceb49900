/*
 * Handles the thrown ball: Launch sets its velocity, and Update puts it back at its start point
 * and size when it leaves the play area or when a flag asks for a reset. When HT_Explode reports a
 * coin hit, the question menu opens one second later. The touch panel is hidden while that menu is
 * open. enableWin_Menu and enableFail_Menu swap the question menu for a result menu.
 */
using UnityEngine;

public class BowlingBallMovement : MonoBehaviour
{
    public GameObject touchPanel;
    
    public GameObject questionMenu;
    public GameObject win_Menu;
    public GameObject fail_Menu;
    

    Rigidbody2D rigidBody;
    public bool inPlay;
    Vector3 startPosition;

    Vector2 scaler;
    Vector2 originalScale;

    float timeduration;

    HT_Explode explode;
    private bool displayMenu;
    private bool findCoin;
    private DragLaunch dragLaunch;
    private bool hasMoved;
    
     private QuestionsClient questionClient;
    
	// Use this for initialization

	void Start ()
    {
        dragLaunch = FindObjectOfType<DragLaunch>();
	 
     startPosition = transform.position;
        rigidBody = GetComponent<Rigidbody2D>();
        inPlay = false;

        originalScale = transform.localScale;

        explode = FindObjectOfType<HT_Explode>();
        questionClient = FindObjectOfType<QuestionsClient>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        //for reset
        if (transform.position.y >= 2 || transform.position.y < -4.79f || transform.position.x < -20 || transform.position.x > 20 ||
            explode.hit ==  true || dragLaunch.hasBallMoved == true || hasMoved == true)
        {
            // A reset happens when x leaves [-20, 20], when y leaves [-4.79, 2), on a coin hit, or
            // when a moved flag is set.
            hasMoved = false;
            transform.position = startPosition;
            // Launch with zero stops the ball but sets inPlay to true, so inPlay is cleared
            // afterwards.
            Launch(Vector3.zero);

            transform.localScale = originalScale;
            inPlay = false;
            
            if(explode.hit == true)
            {
             findCoin = true;
             displayMenu = true;// question menu turns on
            }
             // hit is cleared only after it is read, so one coin hit schedules the question menu
             // just once.
             explode.hit = false;

        }

          //Questions
        
        if(displayMenu == true)
        {
            // displayMenuM opens the question menu one second after the reset.
            Invoke("displayMenuM",1.0f);
            displayMenu = false;
        }

        // The touch panel is off exactly while the question menu is open.
        if (questionMenu.activeInHierarchy == true)
        {
            touchPanel.SetActive(false);
        }
        if (questionMenu.activeInHierarchy == false)
        {
            touchPanel.SetActive(true);
        }

        

	}
    //when drag and release
    public void Launch(Vector3 launchVelocity)
    {
        inPlay = true;
        // Scales by 20: a value of (0.5, 0.2, 0) gives a velocity of (10, 4), and the z part is
        // dropped when it is turned into the 2D velocity.
        rigidBody.velocity = launchVelocity * 20.0f;
    }

    //get starting point of ball
    public float originVec()
    {
        return startPosition.z;
    }

    //set time for DragLaunch Script
    public void setTimeDuration(float t)
    {
        timeduration = t;
    }

    

    //childed question menu 
     public void questionMenu1()
    {
        questionMenu.SetActive(false);
    }

	public void displayMenuM()
	{
		questionMenu.SetActive(true);
	}
	
    public bool isquestionMenuDisplay()
    {
        return questionMenu.activeInHierarchy;
    }

    public void setFindCoin(bool f)
    {
        findCoin = f;
    }

    public bool getFindCoin()
    {
       return findCoin;
    } 
    //if findCoin and correct answer then run
    public void enableWin_Menu()
    {
        win_Menu.SetActive(true);
        questionMenu.SetActive(false);
    }

    public void enableFail_Menu()
    {
        fail_Menu.SetActive(true);
        questionMenu.SetActive(false);
    }
}
