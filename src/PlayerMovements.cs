/*
 * Moves the player bird with keyboard axes or device tilt and decides each frame whether the game
 * is paused. Update uses only the desktop rules, while PauseRulesMobile repeats the same checks
 * and adds tilt input. Pausing sets Time.timeScale to 0 and tells the MusicManager to mute.
 * Resuming restores Time.timeScale to 1, hides the help page and moves the bird inside a clamped
 * box. A pause comes from the start position while movement is not yet allowed, the help flag, the
 * quest win state, a collision display, a button state or a freeze from the tips client.
 */
using UnityEngine;

public class PlayerMovements : MonoBehaviour {

    Rigidbody2D rigid;
    bool canMove;
    HowToPlayMenus howToPlay;
    QuestForPlayer questForPlayer;
    GameObject temHowToPlay;
    private Animator animator;
    BirdCollisions birdCollisions;
    ButtonScript buttonScript;
    float horizontal;
    float vertical;
    float speed = 5;
    Vector2 touchOrigin = -Vector2.one;
    bool isPaused;
    bool timerStart;
    Vector3 initialDirection = Vector3.zero;
    TipsClient tipsClient;
    MusicManager musicManager;

    // Use this for initialization
    void Start () {

        tipsClient = FindObjectOfType<TipsClient>();
        // The x tilt at startup is taken as the neutral point, while y uses a fixed neutral value.
        initialDirection.x = Input.acceleration.x;
        initialDirection.y = -0.6096436f;
        // GetComponent is called on the result of Find, so a missing MusicManager object throws
        // here.
        musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
        // The MusicManager survives scene loads, so any mute left over from the previous scene is
        // cleared.
        musicManager.setOffSounds(false);
        rigid = gameObject.GetComponent<Rigidbody2D>();
        buttonScript = FindObjectOfType<ButtonScript>();
        questForPlayer = FindObjectOfType<QuestForPlayer>();
        birdCollisions = FindObjectOfType<BirdCollisions>();
        animator = GetComponent<Animator>();

        howToPlay = FindObjectOfType<HowToPlayMenus>();
    }
	
	// Update is called once per frame
	void Update () {
   
        pauseRulesDeskTop();
      
    }

    void Clamp()
    {
        //clamp player's position
        Vector3 position = transform.position;
        // Keeps the bird within x -9 to -4 and y -4.53 to -0.36. For example, (-3, 0) becomes (-4,
        // -0.36).
        position.y = Mathf.Clamp(transform.position.y, -4.53f, -0.36f);
        position.x = Mathf.Clamp(transform.position.x, -9.0f, -4.0f);
        transform.position = position;
    }


    public void pauseRulesDeskTop()
    {

        // This uses exact float equality, so the branch fires only while the bird sits at exactly
        // y -3. canMove must also still be false, which holds until HowToPlayMenus.buttonClicked2
        // sets it.
        if (transform.position.y == -3 && !canMove)
        {
            animator.enabled = false;
            howToPlay.howToPlay();
            Time.timeScale = 0;
            isPaused = true;
            musicManager.setOffSounds(isPaused);
            // Returning here skips movement, so the bird cannot leave the start position during
            // this pause.
            return;
        }
        else if (howToPlay.getHelp() || questForPlayer.IsDisabled() || birdCollisions.isDisplay() || buttonScript.IsActive() || tipsClient.getFreeze())
        {
            if (howToPlay.getHelp())
            {
                howToPlay.howToPlay(); 
                
            }
            Time.timeScale = 0;
            isPaused = true;
            musicManager.setOffSounds(isPaused);
            return;
        }
        else
        {

            // This runs on every unpaused frame, so page one is hidden and the music flag
            // refreshed repeatedly.
            Time.timeScale = 1;
            howToPlay.howToPlay2();
            isPaused = false;
            musicManager.setOffSounds(isPaused);

            // GetAxisRaw gives -1, 0 or 1 for keys, so with speed 5 at 60 frames per second each
            // step is about 0.083 units.
            horizontal = Input.GetAxisRaw("Horizontal") * Time.deltaTime * speed;
            vertical = Input.GetAxisRaw("Vertical") * Time.deltaTime * speed;
            transform.position += new Vector3(horizontal, vertical, 0);
            Clamp();

        }
    }

    public void PauseRulesMobile()
    {
        Vector3 birdsPosition = transform.position;

        if (birdsPosition.y == -3 && !canMove)
        {
            Time.timeScale = 0;
            animator.enabled = false;
            howToPlay.howToPlay();
            isPaused = true;
            musicManager.setOffSounds(isPaused);
            return;
        }
        else if (howToPlay.getHelp() || questForPlayer.IsDisabled() || birdCollisions.isDisplay() || buttonScript.IsActive() || tipsClient.getFreeze())
        {
            if (howToPlay.getHelp())
            {
                howToPlay.howToPlay();

            }
            Time.timeScale = 0;
            isPaused = true;
            musicManager.setOffSounds(isPaused);
            return;
        }
        else
        {

            Time.timeScale = 1;
            howToPlay.howToPlay2();
            isPaused = false;
            musicManager.setOffSounds(isPaused);

            // The tilt away from the neutral reading taken in Start.
            Vector3 move = Vector3.zero;
            // For example, a tilt x of 0.3 against a neutral x of 0.1 gives a move x of 0.2.
            move.x = Input.acceleration.x - initialDirection.x;
            move.y = Input.acceleration.y - initialDirection.y;
            // The tilt vector is capped at length 1, so a strong tilt moves no faster than speed
            // units per second, while smaller tilts move slower.
            if (move.sqrMagnitude > 1)
            {
                move.Normalize();
            }
            move *= Time.deltaTime;
            // Translate moves in the bird's local space, whereas the keyboard step below is added
            // to the world position.
            transform.Translate(move * speed);
            horizontal = Input.GetAxisRaw("Horizontal") * Time.deltaTime * speed;
            vertical = Input.GetAxisRaw("Vertical") * Time.deltaTime * speed;
            transform.position += new Vector3(horizontal, vertical, 0);
            Clamp();
            Clamp();

        }
    }

    /// <summary>
    /// HowToPlayMenus passes true here when its second page closes, which ends the start-position
    /// pause.
    /// </summary>
    public void birdIsMove_Able(bool T)
    {
        canMove = T;
    }

    public bool getBirdIsMoving()
    {
        return canMove;
    }

    public bool getIsPaused()
    {
        return isPaused;
    }

    public bool getTimeHasStart()
    {
        return timerStart;
    }

}
