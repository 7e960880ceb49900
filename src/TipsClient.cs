/*
 * Shows five anti-phishing tips one at a time and paces the level by how many have been shown.
 * Start builds the tips and pushes them onto a last-in-first-out store, so each enableTips call
 * pops the next tip, fills the panel text and hands its rewards to BirdCollisions. disableTips
 * then closes the panel and, based on the running count, starts the next game stage, ending with
 * the win menu after the fifth tip. The count also feeds the quest progress bar every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipsClient : MonoBehaviour
{
    /// <summary>
    /// Holds the tips in build order before they are pushed; because the store hands back the last
    /// entry added, items[4] (Tip #1) is shown first.
    /// </summary>
    private TipsItems[] items = new TipsItems[5];
    public Text[] TipsText;
    public GameObject TextObj;
    private Tips_able<TipsItems> tips = new Tips<TipsItems>();
    /// <summary>
    /// True from enableTips until disableTips and exposed through getFreeze.
    /// </summary>
    private bool freeze = false;
    public Text awards;
    BirdCollisions birdCollisions;

    //this is a must, assign whatever you want to be disabled when tips is enabled
    public GameObject objectsTOBeDisabledOR_Enabled_Tips;

    /// <summary>
    /// Counts tips shown so far; it is incremented before each tip is displayed, so it matches the
    /// tip currently open.
    /// </summary>
    int tipsCount = 0;
    
    private QuestForPlayer questForPlayer;
    private Enemy enemy;
    private Debris_Movements debris;
    int snack;
    int health;
    TipsItems itemsObj;


    void Start()
    {
        TextObj.SetActive(false);
        ItemsTOArray();

        questForPlayer = FindObjectOfType<QuestForPlayer>();
        birdCollisions = FindObjectOfType<BirdCollisions>();
        enemy = FindObjectOfType<Enemy>();
        debris = FindObjectOfType<Debris_Movements>();

        // Pushed in index order, so items[4] is removed first and items[0] last.
        for (int i = 0; i < items.Length; i++)
        {
            tips.Add(items[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
       // Reported every frame, so the bar moves as soon as a tip opens.
       questForPlayer.ProgressBar(tipsCount);
    }


    //must attached to tips button
    public void disableTips()
    {
        
        objectsTOBeDisabledOR_Enabled_Tips.SetActive(false);
        freeze = false;

        // Each count starts one stage once its tip is closed: the first starts debris, the second
        // the enemy, the third sets the timer to 70 and shows it, the fourth sets it to 45, and
        // the fifth opens the win menu. This relies on enableTips having already incremented
        // tipsCount for the tip being closed.
        if (tipsCount == 1)
        {
            debris.StartInvoke();
        }
        if (tipsCount == 2)
        {
            enemy.StartInVoke();
        }
        if (tipsCount == 3)
        {
            birdCollisions.setTime(70);
            birdCollisions.TimeObj(true);
        }
        if (tipsCount == 4)
        {
            birdCollisions.setTime(45);
        }
        if (tipsCount == 5)
        {
            questForPlayer.enableWinMenu();
        }
    }

    public void enableTips()
    {
        // Incremented before Remove so the count and the displayed tip stay in step.
        tipsCount++;
        objectsTOBeDisabledOR_Enabled_Tips.SetActive(true);
        TextObj.SetActive(true);

        itemsObj = tips.Remove();
        AssignTextAward(itemsObj);
        // Text slots 0 to 2 take the header, trap and defense; slot 3 is filled by SetRewards.
        TipsText[0].text = itemsObj.getHeader();
        TipsText[1].text = itemsObj.getTrap();
        TipsText[2].text = itemsObj.getDefense();
    
        freeze = true;
        
        
    }

    

    public bool getFreeze()
    {
        return freeze;
    }

    public int getTipCount()
    {
        return tipsCount;
    }

    private void AssignTextAward(TipsItems item)
    {
        // SetRewards reads these fields, so they must be set before it runs. For example, Tip #2
        // has gold 1 and health 0, which gives awards "Snacks: 1" and slot 3 "You have been
        // rewarded 1 snack(s). GOOD JOB!".
        snack = item.getGoldAward();
        health = item.getHealthAward();
        SetRewards();
        if (snack == 0 || health == 0)
        {
            if (health > 0) awards.text = "Health: " + health; else awards.text = "Snacks: " + snack;
        }
        else
            awards.text = "Health: " + health + "\nSnacks " + snack;


        // Both values are passed to the bird even when one is zero.
        birdCollisions.setHealth(health);
        birdCollisions.setSnack(snack);
        
    }

    public void SetRewards()
    {
       
        // If both values are zero, the snack == 0 branch runs and reports 0 health.
        if (snack > 0 && health > 0)
        {
            TipsText[3].text = "You have been rewarded " + snack + " snack(s) and " + health + " health. GOOD JOB!";
        }
        else if (snack == 0)
        {
            TipsText[3].text = "You have been rewarded " + health + " health. GOOD JOB!";
        }
        else if (health == 0)
        {
            TipsText[3].text = "You have been rewarded " + snack + " snack(s). GOOD JOB!";
        }

    }

    /// <summary>
    /// Returns the same count as getTipCount.
    /// </summary>
    public int TipCount()
    {
        return tipsCount;
    }
    private void ItemsTOArray()
    {
        // The arguments are header, trap, defense, gold (snack) award, then health award.
        items[0] = new TipsItems("Tip #5: Not sure if it is a Phish? Contact IT",
            "You receive an email that looks like it’s an official Northbrook University email. You are not sure if this is a phishing attempt.",
            "Forward the message to IT (spamincidents@northbrook.example) or call the help desk at 555-010-0100.",
            0,2);

        items[1] = new TipsItems("Tip #4: Don’t click unexpected links/open attachments",
            "You receive an unexpected email that claims to be from the “Help Desk” or someone you know. It says it’s urgent. You much click the link to prevent problems with your account.",
            "Be skeptical of any email that you are not expecting. Password thieves may insist that immediate action is necessary and may pretend to be your friend. Don’t let these tactics trick you.",
            2,1);

        items[2] = new TipsItems("Tip #3: Hover to discover",
            "You receive an email telling you to “Click Here” to verify your account.",
            "Roll your mouse over the link (don’t click) to reveal the actual URL and see if it matches what appears in the email. ",
            1,1);

        items[3] = new TipsItems("Tip #2: Don’t trust the display name", 
            "The fraudulent email, once delivered, appears legitimate because most user inboxes only present the display name.",
            "Don’t trust the Display Name. Find out the email address of the sender in the header FORM—if it looks suspicious, simply delete this email.",
            1, 0);

        items[4] = new TipsItems("Tip #1: Never send your password in email",
            "You receive an urgent email that appears to be from IT asking you to reply with your password because your account is “over quota.”",
            "The Office of Information Technology at Northbrook University will never ask for your password via email.",
            0,1);


    }
}
