/*
 * Lives across scene loads and times play in scenes 3, 4 and 5. While a scene load is in progress,
 * it hands the time to the XML log as whole seconds and resets it. Each frame it also hides or
 * unhides the storage file according to the stored unlocked level. It lets the N+R key pair jump
 * to the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelChecker : MonoBehaviour {

    public float time;
    private int levelTime;
    static private bool isAndroid;
    _XMLDataStorageClient storageClient = new _XMLDataStorageClient();

    // Use this for initialization
    void Start () {
        // The object survives scene changes, so the timer keeps running up to the moment the next
        // load starts and can be written then.
        DontDestroyOnLoad(gameObject);
        storageClient.setAndroidDirectory(Application.persistentDataPath);
        // isAndroid is static and set to false here, so getIsAndroid returns false once any
        // instance has started.
        isAndroid = false;
        storageClient.IsAndroid(isAndroid);
        
    }
	
	// Update is called once per frame
	void Update () {
        

        // A stored level of 5 or above unhides the file. Any lower value, including the 0 read
        // when nothing is stored, hides it.
        if (PlayerPrefsManager.getIndexOfLevel() >= 5)
        {
            storageClient.unHideFile();
        }
        else
        {
            storageClient.hideFile();
        }

        // Pressing N and R together skips to the next scene, once however long they are held.
        if (Input.GetKey(KeyCode.N) && Input.GetKey(KeyCode.R) && (Input.GetKeyDown(KeyCode.N) || Input.GetKeyDown(KeyCode.R)))
        {
            LevelManager levelManager;
            print("Find level Manager");
            levelManager = FindObjectOfType<LevelManager>();
            levelManager.LoadNextLevel();
        }
   
        Scene scene = SceneManager.GetActiveScene();
        if (scene.buildIndex == 3) {
            time += Time.deltaTime;
        }
        else if (SceneManager.GetActiveScene().buildIndex == 4) {
            time += Time.deltaTime;
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5) {
            time += Time.deltaTime;
        }

        // The time is saved and cleared during a load, and the cast truncates it, so 12.8 seconds
        // is recorded as 12.
        if (Application.isLoadingLevel)
        {
            _XMLDataStorage.setTime((int) time);
            time = 0;
            storageClient.writeLog();
        }
    }

    public int getLevelTime()
    {
        return levelTime;
    }

    public static bool getIsAndroid()
    {
        return isAndroid;
    }
}
