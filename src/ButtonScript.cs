using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fail screen and store: spends snacks on health or time, and dims buttons that can't be used this
/// frame.
/// </summary>
public class ButtonScript : MonoBehaviour
{
    
    private bool isActive;


        /// <summary>
        /// Index 0 is the fail screen, index 1 the store.
        /// </summary>
        public GameObject[] StoreMenu;
        public Image buttonsColor;
        public Text defaultTextCol;
        /// <summary>
        /// The case methods dim index 0 and index 1 separately. Alpha 0.3 marks a button as
        /// unusable.
        /// </summary>
        public Image[] inactiveButtons_H_and_S_Zero;
        public Text[] ButtonsTextColor;
        public string[] storeDisplayText = new string[2];



            public Image restartButton;
            public Text restartText;

        Color colorValueB;
        Color colorValueT;

        Color restartTextColor;
        Color restartButtonColor;


        BirdCollisions birdCollisions;
        LevelManager levelManager;
        bool restart;

        TextDisplay textDisplay;
		ButonSound buttonSound;
    
    public AudioClip clip;
    AudioSource audioSource;

    // Use this for initialization
    void Start ()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.volume = PlayerPrefsManager.GetMasterVolume();
		
	    buttonSound = FindObjectOfType<ButonSound>();
        textDisplay = FindObjectOfType<TextDisplay>();
        // Base colours are captured once. Later code changes only their alpha, and that alpha
        // carries over between frames. The restart copies show the restart button at full
        // alpha.
        colorValueB = buttonsColor.color;
        colorValueT = defaultTextCol.color;

        

        restartButtonColor = colorValueB;
        restartTextColor = colorValueT;

        levelManager = FindObjectOfType<LevelManager>();

        //used for everytime all the buttons get color value at start up
        foreach (Image c in inactiveButtons_H_and_S_Zero)
        {
            c.color = colorValueB;
        }
        foreach(Text d in ButtonsTextColor)
        {
            d.color = colorValueT;
        }

        birdCollisions = FindObjectOfType<BirdCollisions>();


    }

    public void RestartStage()
    {
        // Restart works only in frames where Update set restart. GoToStore needs the opposite.
        if (restart == false)
            return;
			
			
		buttonSound.playClickSound();	
        levelManager.LoadLevel("Game");
    }

    public void GoToStore()
    {
        if (restart == true)
            return;
			
		buttonSound.playClickSound();	
        StoreMenu[0].SetActive(false);
        StoreMenu[1].SetActive(true);
        isActive = true;
    }

    public void GoToFailScreen()
        {
                StoreMenu[0].SetActive(true);
                StoreMenu[1].SetActive(false);
                isActive = true;
        }

    //buy health
    public void BuyHealth()
    {

        float snack = birdCollisions.getSnack();
        // In time mode each purchase costs 2 snacks. Below full health it gives 1 health and 5
        // seconds; at full health it gives 10 seconds. Example: 3 snacks and health 4 become 1
        // snack, health 5 and 5 more seconds.
        if (birdCollisions.TimeObj().activeInHierarchy && snack >= 2)//time mode is true and snacks are greater than 2
        {
            if (birdCollisions.getHealth() < 5)//health is less than 5 but greater than 0
            {
                snack -= 2;
                birdCollisions.incrementTime(5); // increment time + 5 because you took damage
                // snack is a float, so this picks the overload that replaces the total with the
                // reduced value.
                birdCollisions.setSnack(snack);
                birdCollisions.setHealth(1);
                audioSource.Play();
            }
            else //health is equal to 5
            {

                snack -= 2;
                birdCollisions.incrementTime(10); //increment time with (+10) because you have full health 
                birdCollisions.setSnack(snack);
                audioSource.Play();
            }
        }
        else if (snack >= 2 && birdCollisions.getHealth() < 5)//means heath is less than 5 but greater than or equal to 0
        {
            snack -= 2;
            birdCollisions.setSnack(snack);
            birdCollisions.setHealth(1);
            audioSource.Play();
        }
    }
    
    //buy game time
    /*The conditions if statements below: if the health is greater than or equal 1, time object is active but time is greater or
    equal than 1, then enable store menu. Since time is greater than or equal 1, store menu is enable, but in order to play the fail menu
    can not apper because time is greater than 0. Time object is also enable, since you buy time, but can't buy time because all the 
    option are with  health and  snacks
    */
    public void CheckIfHealthGreaterThanOne()
    {
        // Leaves the fail screen only with at least 1 health and, in time mode, at least one whole
        // second left. Otherwise the call does nothing.
        if (birdCollisions.getHealth() >= 1 && textDisplay.timeObj().activeInHierarchy == true && birdCollisions.getTime() >= 1)
        {
            StoreMenu[0].SetActive(false);
            isActive = false;
            buttonSound.playClickSound();
            birdCollisions.setIsDisplay(isActive);
        }
        else if (birdCollisions.getHealth() >= 1 && textDisplay.timeObj().activeInHierarchy == false)
        {
            
              StoreMenu[0].SetActive(false);
            isActive = false;
            buttonSound.playClickSound();
            birdCollisions.setIsDisplay(isActive);
            
        }
    }

    //getter
    public bool IsActive()
    {
        return isActive;
    }

    /// <summary>
    /// No health and fewer than 2 snacks: store button dimmed, restart usable and fully opaque.
    /// </summary>
    private void case1()
    {
        restart = true;
        colorValueB.a = 0.3f;
        inactiveButtons_H_and_S_Zero[1].color = colorValueB;
        colorValueT.a = 0.3f;
        ButtonsTextColor[1].color = colorValueT;

        restartButtonColor.a = 1;
        restartTextColor.a = 1;
        restartButton.color = restartButtonColor;
        restartText.color = restartTextColor;



    }
    /// <summary>
    /// No health but snacks to spend: continue and restart are dimmed and restart is off, so the
    /// store is the way out.
    /// </summary>
    private void case2()
    {
        restart = false;
        colorValueB.a = 0.3f;
        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
        colorValueT.a = 0.3f;
        ButtonsTextColor[0].color = colorValueT;

        restartButton.color = colorValueB;

        restartText.color = colorValueT;
    }

    public void case3()
    {
        restart = false;

        // restart is already false inside case2, so this is the same as case2.
        case2();

    }
    public void case4()
    {
        restart = false;

        colorValueB.a = 0.3f;
        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
        colorValueT.a = 0.3f;
        ButtonsTextColor[0].color = colorValueT;

        restartButton.color = colorValueB;

        restartText.color = colorValueT;
    }
    public void case5()
    {
        restart = true;
        colorValueB.a = 0.3f;
        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
        inactiveButtons_H_and_S_Zero[1].color = colorValueB;
        colorValueT.a = 0.3f;
        ButtonsTextColor[0].color = colorValueT;
        ButtonsTextColor[1].color = colorValueT;

        restartButtonColor.a = 1;
        restartTextColor.a = 1;
        restartButton.color = restartButtonColor;
        restartText.color = restartTextColor;
    }

    public void case6()
    {
         //tiem object handler
                if (birdCollisions.TimeObj().activeInHierarchy == true)
                {
                    // storeDisplayText[1] is shown in time mode and [0] otherwise, so the array
                    // needs both entries.
                    textDisplay.storeDisplay(storeDisplayText[1]);
                    if (birdCollisions.getHealth() > 0 && birdCollisions.getTime() > 0)
                    {
                        colorValueB.a = 1;
                        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
                       colorValueT.a = 1;
                        ButtonsTextColor[0].color = colorValueT;
                    }
                    else
                    {
                        colorValueB.a = 0.3f;
                        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
                        colorValueT.a = 0.3f;
                        ButtonsTextColor[0].color = colorValueT;
                    }

                }
                else
                {
                    textDisplay.storeDisplay(storeDisplayText[0]);
                    if (birdCollisions.getHealth() > 0)
                    {
                        colorValueB.a = 1;
                        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
                        colorValueT.a = 1;
                        ButtonsTextColor[0].color = colorValueT;
                    }
                    else
                    {
                        colorValueB.a = 0.3f;
                        inactiveButtons_H_and_S_Zero[0].color = colorValueB;
                        colorValueT.a = 0.3f;
                        ButtonsTextColor[0].color = colorValueT;
                    }
                }

    }
    // Update is called once per frame
    void Update ()
    {
        // restart is recomputed every frame, and only case1 and case5 set it true.
        restart = false;
        //Starter Pack
        if (birdCollisions.getSnack() < 2 && birdCollisions.getHealth() <= 0)
        {
            case1();
        }
        else if (birdCollisions.getHealth() <= 0 && birdCollisions.getSnack() >= 2)
        {
            case2();
        }

        else if (birdCollisions.TimeObj().activeInHierarchy && birdCollisions.getTime() > 0 && birdCollisions.getHealth() <= 0 && birdCollisions.getSnack() >= 2)
        {
            case2();
        }
        else if (birdCollisions.TimeObj().activeInHierarchy && birdCollisions.getTime() <= 0 && birdCollisions.getHealth() > 0 && birdCollisions.getSnack() >= 2)
        {
            case4();

        }
        else if (birdCollisions.TimeObj().activeInHierarchy && birdCollisions.getTime() <= 0 && birdCollisions.getSnack() < 2) 
        {
            case5();

        }


        // case6 runs last every frame, so it decides button 0's final alpha and the store text.
        case6();
           
        
    }
}
