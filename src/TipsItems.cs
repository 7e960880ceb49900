/*
 * Holds one tip: a header, the trap scenario, the defense advice, and gold and health rewards, all
 * set by the constructor and read through getters.
 */
using UnityEngine;

public class TipsItems
{
    string HEADER;
    string TRAP;
    string DEFENSE;
    int GoldAward;
    int HealthAward;
    
    public TipsItems(string header, string trap, string defense, int gold, int health)
    {
        HEADER = header;
        TRAP = trap;
        DEFENSE = defense;
        GoldAward = gold;
        HealthAward = health;
        
    }

    public string getHeader()
    {
        return HEADER;
    }

    public string getTrap()
    {
        return TRAP;
    }

    public string getDefense()
    {
        return DEFENSE;
    }

    public int getGoldAward()
    {
        return GoldAward;
    }

    public int getHealthAward()
    {
        return HealthAward;
    }

    /// <summary>
    /// Joins the header, trap and defense on separate lines, then both awards, with health listed
    /// first even though the constructor takes gold first.
    /// </summary>
    public string toString()
    {
        return getHeader() + "\n" + getTrap() + "\n" + getDefense() + "\nHealthAward: " + HealthAward + ";  GoldAward:" + GoldAward;
    }
}
