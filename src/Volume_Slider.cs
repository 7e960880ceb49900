/*
 * Applies a UI slider to the music volume every frame, starting from the saved master volume; only
 * SaveAndExit saves the value, then loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Volume_Slider : MonoBehaviour
{
    public Slider volume_slider;
    public LevelManager levelManager;
    MusicManager music;

    void Start()
    {
        music = FindObjectOfType<MusicManager>();
        volume_slider.value = PlayerPrefsManager.GetMasterVolume();
    }

    // Update is called once per frame
    void Update()
    {
        music.ChangeVolume(volume_slider.value);
    }
    
    public void SaveAndExit()
    {
        PlayerPrefsManager.SetMasterVolume(volume_slider.value);
        levelManager.LoadLevel("Menu");
    }

    public void DefualtButton()
    {
        // The next Update applies this to the music, but it is not saved.
        volume_slider.value = 0.5f;
    }
}
