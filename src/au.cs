/*
 * Plays this object's AudioSource when it is hit by the object named dado1, but only if the sound
 * preference is On; a missing preference is first saved as On.
 */
using System;
using System.Text;
using UnityEngine;

public class au : MonoBehaviour
{

    private AudioSource audioSource;
    private Boolean soundOn = false;

    void Start()
    {
        if (PlayerPrefs.GetString(enumData.sound).Equals(string.Empty))
        {
            PlayerPrefs.SetString(enumData.sound, enumData.on);
            soundOn = true;
        }
        // The preference is read once here, so a change made during the scene is not seen until
        // Start runs again.
        if (PlayerPrefs.GetString(enumData.sound).Equals(enumData.on))
        {
            soundOn = true;
        }
        audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (soundOn && collision.gameObject.name.Equals("dado1"))
        {
            audioSource.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
