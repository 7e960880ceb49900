/*
 * Static helpers over PlayerPrefs for volume, difficulty, the furthest unlocked level, the player
 * name and the pre/post test display counter. The volume and difficulty setters range-check and
 * log instead of storing an out-of-range value. The getters read PlayerPrefs directly, so a key
 * never set gives 0 or an empty string. The static index and tempName fields hold the last level
 * and name written through this class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PlayerPrefsManager : MonoBehaviour {

    const string MASTER_VOLUME_KEY = "master_volume";
    const string DIFFICULT_KEY = "difficulty";
    const string LEVEL_KEY = "level_unlucked";

    const string PLAYER_NAME_KEY = "name";
    static string tempName;
    static int index;

    public static void SetMasterVolume(float volume)
    {
        // The range is 0 to 1 inclusive. For example, 1.2 is only logged and the stored volume
        // stays as it was.
        if (volume >= 0f && volume <= 1f)
        {
            PlayerPrefs.SetFloat(MASTER_VOLUME_KEY, volume);
        }
        else
        {
            Debug.Log("Volume out of range");
        }
    }

    public static float GetMasterVolume()
    {
        return PlayerPrefs.GetFloat(MASTER_VOLUME_KEY);
    }

    public static void SetDifficulty(float challenge)
    {
        // The range is 1 to 3 inclusive, and any other value is logged and not stored.
        if (challenge >= 1f && challenge <= 3f)
        {
            PlayerPrefs.SetFloat(DIFFICULT_KEY, challenge);
        }
        else
        {
            Debug.Log("Easy Level");
        }
    }

    public static float GetDifficulty()
    {
        return PlayerPrefs.GetFloat(DIFFICULT_KEY);
    }

    public static void SetLevelUnlocked(int level)
    {
       
        // Scene 6 never changes the stored level, in either overload.
        if (level != 6 )
        {

            // This only raises the stored value. With 4 stored, level 3 is ignored and level 5 is
            // written.
            if (getIndexOfLevel() < level)
            {
                index = level;
                PlayerPrefs.SetInt(LEVEL_KEY, level);
            }
        }
    }

    /// <summary>
    /// This overload only lowers the stored value, and only when restart is true. With 5 stored,
    /// level 3 and restart true writes 3.
    /// </summary>
    public static void SetLevelUnlocked(int level, bool restart)
    {
        if (level != 6)
        {
            if (getIndexOfLevel() > level)
            {
                if (restart)
                {
                    index = level;
                    PlayerPrefs.SetInt(LEVEL_KEY, level);
                    print(getIndexOfLevel());
                }
            }
        }
    }

    /// <summary>
    /// True when the stored level has reached the level and the level is below the current scene index.
    /// </summary>
    public static bool GetIsLevelUnlocked(int level)
    {
        int unlockedLevel = PlayerPrefs.GetInt(LEVEL_KEY);
        bool isLevelUnlocked = (unlockedLevel >= level);

        // The level must be below the active scene's build index. In scene 4, levels up to 3 can
        // return true, while level 4 logs an error and returns false.
        if (level <= SceneManager.GetActiveScene().buildIndex - 1)
        {
            return isLevelUnlocked;
        }
        else
        {
            Debug.LogError("Level Can't Be Unlucked.");
            return false;
        }
    }

    public static int getIndexOfLevel()
    {
        return PlayerPrefs.GetInt(LEVEL_KEY);
    }

    public static void setname(string name)
    {
        tempName = name;
        PlayerPrefs.SetString(PLAYER_NAME_KEY, name);
    }

    public static string getName()
    {
        return PlayerPrefs.GetString(PLAYER_NAME_KEY);
    }

    public static void setDisplayCountPreTest(int c)
    {
         
        PlayerPrefs.SetInt(PRE_TEST_DISPLAY_KEY, c);
    }
    
    public static int getDisplayCountPreTest()
    {
       
        return PlayerPrefs.GetInt(PRE_TEST_DISPLAY_KEY);
    }

    private static string PRE_TEST_DISPLAY_KEY = "DISPLAY";
 }
