/*
 * Plays its one click clip through this object's AudioSource at the saved master volume. Start
 * must run before playClickSound.
 */
using UnityEngine;

public class ButonSound : MonoBehaviour
{
    public AudioClip clipA;
    AudioSource audioSource;


	// Use this for initialization
	void Start ()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = PlayerPrefsManager.GetMasterVolume();
    }
	
	public void playClickSound()
    {
        audioSource.clip = clipA;
        audioSource.Play();

    }
}
