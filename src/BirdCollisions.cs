/*
 * Tracks the player bird's worms, health, energy, snacks and countdown timer, and turns on the
 * fail menu. OnTriggerEnter2D changes these counters by collider tag and plays sounds. Update
 * counts the timer down, shows the streak, plays the fail sound once and caps health at 5. Other
 * scripts read and change the same fields through the getters and setters, so health, snacks and
 * time can change from outside between frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class BirdCollisions : MonoBehaviour
{

    /// <summary>
    /// Goes up 0.5 for each good worm and drops back to 0 when it reaches 1; any hit or timeout
    /// also sets it to 0.
    /// </summary>
    public float energy;
    public Text wormCount;
    private float snacks;

    //Good or Bad worms /Objects
    int GoodWorm = 0;
    int BadWorm = 0;
    

    //Intially all objects are none 
    //intially the fail menu is disable
    public GameObject failMenu;
    private bool HasDisplay; 
    
   
    //has birdhad player collied with eneiemes (birds, wheel/weight)
    private int enemyHits;

    //Sound
    public AudioClip[] birdNoise; //array of birds noises
    /// <summary>
    /// birdNoise needs at least three clips: index 0 plays on a good worm, 1 on a hit the bird
    /// survives and 2 on failure, while winSound takes the last one.
    /// </summary>
    private AudioSource source; //source to play AudioClip




    //Healthy worm Streak
    private int healthyWormStreak;
    /// <summary>
    /// Number of good worms in a row that offers a tip. The streak shown in wormCount goes back to
    /// 0 on any hit the bird survives and after each tip.
    /// </summary>
    private int defaulthealthyWormStreak = 3;

    //BirdHealth
    public int birdHealth = 5;//(intially is 5)
	

	
	//TIPS
	private bool showTips;
	private TipsClient tipsClient;
	
	//time object
	public GameObject time;
	/// <summary>
	/// Seconds left in time mode. It starts at 1 and is changed from outside through setTime,
	/// incrementTime and the time setters.
	/// </summary>
	private float timeInSecond = 1.0f;

	//Fail Screen Sound
  	 private bool playFailSound;
    
	// Use this for initialization
	void Start ()
    {
        source = GetComponent<AudioSource>();//get AudioSource
        source.volume = PlayerPrefsManager.GetMasterVolume();

		
		//TIPS
		tipsClient = FindObjectOfType<TipsClient>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        //displaying number of worms and time
		wormCount.text = healthyWormStreak.ToString();
        
			
		//time
		if(timeInSecond >= 0 && time.activeInHierarchy)
			{
			// Counts down only while the time object is active, so the clock pauses while that
			// object is off.
			timeInSecond -= Time.deltaTime;
			
			}
	  // This check runs even when the time object is off, so a timer pushed to 0 or below from
	  // outside also fails the level. Clamping to 0 keeps getTime from going negative.
	  if(timeInSecond <= 0)
			{
			//turns on fail menu
			failMenu.SetActive(true);
			HasDisplay = true;
			
			timeInSecond = 0;
			energy = 0;
				
			}
			

         //Sound
		if (failMenu.activeInHierarchy && timeInSecond <= 0 && playFailSound == false)
			{
				// playFailSound lets the fail clip play once each time the fail menu shows. It is
				// cleared when the menu is hidden, so the next failure plays it again.
				source.PlayOneShot(birdNoise[2]);
				playFailSound = true;
			}
		if (!failMenu.activeInHierarchy)
			{
				playFailSound = false;
			}
	    //goes pack to Max Health
		if(birdHealth >= 5)
		{
			// setHealth adds to health, so health can rise above 5 until this line caps it.
			birdHealth = 5;
		}
		
	}


    //all the collisions
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Good")
        {
            energy += 0.5f;

            // Snacks gain the energy after its 0.5 step: two worms in a row add 0.5 and then 1,
            // 1.5 in all, and then energy wraps to 0.
            snacks += (energy);
            if(energy == 1)
            {
                energy = 0;
            }
            
            healthyWormStreak += 1;
            GoodWorm += 1;

            Destroy(other.gameObject);
            source.PlayOneShot(birdNoise[0]);

        }
	
        else if ( other.tag == "Bad")
        {
            energy = 0;
            
            // Every bad worm costs one health. The fail menu shows only when health lands exactly
            // on 0.
            birdHealth -= 1;
            BadWorm += 1;
            if (birdHealth == 0)//condition 
            {
                failMenu.SetActive(true);
                HasDisplay = true;
                source.PlayOneShot(birdNoise[2]);
            }
            else if(birdHealth > 0)
            {
                healthyWormStreak = 0;
                source.PlayOneShot(birdNoise[1]);
            }


            Destroy(other.gameObject);
        }
        else if (other.tag == "Wheel/Weight")
        {
            energy = 0;
            enemyHits += 1;
            // enemyHits is shared by Wheel/Weight and badBird contacts, so one hit of each also
            // costs a health point. The first of the two hits only clears energy and the streak.
            if (enemyHits == 2)//every second enemy hit
            {
                birdHealth -= 1; //decrement healthBar
                enemyHits = 0;
            }
            if (birdHealth == 0)
            {
                //turns on fail menu
                failMenu.SetActive(true);
                HasDisplay = true;
                source.PlayOneShot(birdNoise[2]);
            }
            else if (birdHealth > 0)
            {
                healthyWormStreak = 0;
                source.PlayOneShot(birdNoise[1]);
            }

            Destroy(other.gameObject);
        }
        else if(other.tag == "badBird")
        {

            energy = 0;
            enemyHits += 1;
            if (enemyHits == 2)//every second enemy hit
            {
                birdHealth -= 1; //decrement healthBar
                enemyHits = 0;
            }
            if (birdHealth == 0)
            {
                //turns on fail menu
                failMenu.SetActive(true);
                HasDisplay = true;
                source.PlayOneShot(birdNoise[2]);
            }
            else if (birdHealth > 0)
            {
                healthyWormStreak = 0;
                source.PlayOneShot(birdNoise[1]);
            }
         

            Destroy(other.gameObject);
        }

	//TIPS
	if(healthyWormStreak == defaulthealthyWormStreak && tipsClient.getTipCount() <= 1)
		{
			// A tip is offered when the streak is exactly 3 and the tip count is 4 or less. Only
			// counts of 1 or less also raise showTips. Above 4, no branch applies and the streak
			// keeps climbing.
			showTips = true;
			tipsClient.enableTips(); 
            healthyWormStreak = 0;  
		}
		else if(healthyWormStreak == defaulthealthyWormStreak && tipsClient.getTipCount() == 2)
		{
		   tipsClient.enableTips(); 
           healthyWormStreak = 0;
		}
		
		else if(healthyWormStreak == defaulthealthyWormStreak && tipsClient.getTipCount() == 3)
		{
		   tipsClient.enableTips(); 
           healthyWormStreak = 0;
		}
		
		else if(healthyWormStreak == defaulthealthyWormStreak && tipsClient.getTipCount() == 4)
		{
		   tipsClient.enableTips(); 
           healthyWormStreak = 0;
		}
		

    }

    /************Getters & Setters***********/
    //getter
    public int getGoodCollideWorms()
    {
        return GoodWorm;
    }

    //getter
    public int getBadCollideWorms()
    {
        return BadWorm;
    }

    //getter
    public float getEnergy()
    {
        return energy;
    }

    //setter
    public void setHealth(int health)
    {
        // Adds to health instead of replacing it, and Update caps the sum at 5.
        birdHealth += health;
    }

    //getter
    public int getHealth()
    {
        return birdHealth;
    }

    //setter
    public void setSnack(float s)
    {
        // The float overload replaces the snack total and the int overload adds to it, so
        // setSnack(2) adds 2 while setSnack(2f) sets the total to 2.
        snacks = s;
    }

    public void setSnack(int s)
    {
        snacks += s;
    }
    //getter
    public float getSnack()
    {
        return snacks;
    }

    //getter
    public bool isDisplay()
    {
        return HasDisplay;
    }

    //setter
    public void setIsDisplay(bool B)
    {
        HasDisplay = B;
    }

    //getter
    public AudioClip winSound()
    {
        return birdNoise[(birdNoise.Length - 1)];
    }

    //getter
    public AudioSource audioSource()
    {
        return source;
    }
    //setter
    public void setNegativeTime(float t)
    {
         // Both time setters drop the fraction first, so a t of 2.7 moves the timer by 2.
         timeInSecond -= (int)t;
    }
	
	public void setpositiveTime(float t)
    {
         timeInSecond += (int)t;
    }
	public int getTime()
	{
	
		// Truncates toward zero, so 0.4 seconds left reads as 0.
		return (int) timeInSecond;
	}
	
	
	
	public bool getShowTips()
	{
		return showTips;
	}
	
	
	
	public void setFailActive()
	{
		HasDisplay = true;
	}
	
	public void setFailInactive()
	{
	    HasDisplay = false;
	}
	
	
	//time object handler
		public void TimeObj(bool off_on)
		{
			time.SetActive(off_on);
			
		}
		
		//time object getter
		public GameObject TimeObj()
		{
			return time;
			
		}
	
	
	//child time counter
	public void setTime(int time)
    {
         timeInSecond = time;
    }
	
	public void incrementTime(int t)
	{
		timeInSecond += t;
	}


}
