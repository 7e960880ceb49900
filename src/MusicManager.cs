/*
 * Plays one looping track per scene on an AudioSource that survives scene loads, choosing the clip
 * by build index when a level loads. Every frame it applies the slider volume and a sounds-off
 * flag. Other scripts set that flag through setOffSounds, and the music only pauses once a Player
 * object has been found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour {

    public AudioClip[] clipsOfEachLevel;
    private AudioSource Music;
    private GameObject musicManagerObject;
    PlayerMovements playerMovements;
    QuestionsHowToPlay questionHowtoPlay;
    private bool findPlayer;
    private float sliderVolume;
    private bool soundsOff;
    // Use this for initialization
    void Awake () {
        DontDestroyOnLoad(gameObject);    
    }

    void Start()
    {
        musicManagerObject = GameObject.Find("MusicManager");
        Music = GetComponent<AudioSource>();
    }


    // Update is called once per frame
    void Update () {
        // This is applied every frame, and sliderVolume starts at 0, so the music is silent until
        // ChangeVolume is called.
        Music.volume = sliderVolume;

        // The lookup by name repeats each frame until a Player exists. After that, findPlayer
        // stays true, even in later scenes without one.
        if (GameObject.Find("Player") && !findPlayer)
        {
            findPlayer = true;
            playerMovements = FindObjectOfType<PlayerMovements>();
        }

        if (findPlayer && soundsOff)
        {
            Music.Pause();
        }
        else
        {
            Music.UnPause();
        }
	}

    public void OnLevelWasLoaded(int level) {
        playerMovements = FindObjectOfType<PlayerMovements>();

        AudioClip selectedClip;

        // Scene 4 plays index 3, scene 3 plays index 2 and scene 5 plays index 4. Every other
        // scene plays index 1, and index 0 is never chosen.
        if (level == 4)
        {
            selectedClip = clipsOfEachLevel[3];
           
        }
        else if(level ==3)
        {
            selectedClip = clipsOfEachLevel[2];
        }
        else if(level == 5)
        {
            selectedClip = clipsOfEachLevel[4];
        }
        else
        {
            selectedClip = clipsOfEachLevel[1];
        }

        // An empty array slot leaves the previous clip playing.
        if (selectedClip)
        {
            Music.clip = selectedClip;
            Music.loop = true;
            Music.Play();
        }


    }

    public void ChangeVolume(float volumechange)
    {
        sliderVolume = volumechange;
    }

    public void setOffSounds(bool b)
    {
        soundsOff = b;
    }
}
