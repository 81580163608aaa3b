/*
 * Plays every gameplay sound effect through one AudioSource on this object. Each Play method sets
 * that source's volume (0.6 player shot, 0.7 enemy shot, 0.8 hit, 0.9 death, 1 for health) and
 * then plays its clip once, and only while sound is true. MuteSound flips sound and swaps the icon
 * on both the main-panel and pause-panel buttons to match.
 */
using UnityEngine;
using UnityEngine.UI;


public class SoundManagerScene : MonoBehaviour
{

    public AudioClip emenyDie;
    public AudioClip emenyGetHit;
    public AudioClip weaponShot;
    public AudioClip characterWeapon;
    public AudioClip healthGain;
    public AudioClip whenHealthPackAppears;

    public Sprite spriteSoundOn;
    public Sprite spriteSoundOff;
    public Button soundButtonMainPanel;
    public Button soundButtonPausePanel;




    /// <summary>
    /// Public so other components can read whether effects are on.
    /// </summary>
    public bool sound = true; 
    AudioSource audioSource;
    // Use this for initialization


    void Start()
    {
        // Requires an AudioSource on the same GameObject; the Play methods use it without
        // checking.
        audioSource = gameObject.GetComponent<AudioSource>();
    }


    public void MuteSound()
    {
        // Only gates future Play calls and updates the button icons; AudioListener is not touched
        // here.
        sound = !sound;

        if (sound)
        {
            soundButtonMainPanel.image.overrideSprite = spriteSoundOn;
            soundButtonPausePanel.image.overrideSprite = spriteSoundOn;       
        }
        else
        {
            soundButtonMainPanel.image.overrideSprite = spriteSoundOff;;
            soundButtonPausePanel.image.overrideSprite = spriteSoundOff;
        }
    }

    public void PlayCharacterWeapon()
    {
        if (sound)
        {
            audioSource.volume = 0.6f;
            audioSource.PlayOneShot(characterWeapon);
        }
    }

    public void PlayEnemyWeapon()
    {
        if (sound)
        {
            audioSource.volume = 0.7f;
            audioSource.PlayOneShot(weaponShot);
        }
    }

    public void PlayEnemyHit()
    {
        if (sound)
        {
            audioSource.volume = 0.8f;
            audioSource.PlayOneShot(emenyGetHit);
        }
    }

    public void PlayEnemyDie()
    {
        if (sound)
        {
            audioSource.volume = 0.9f;
            audioSource.PlayOneShot(emenyDie);
        }
    }

    public void PlayHealthGain()
    {
        if (sound)
        {
            audioSource.volume = 1f;
            audioSource.PlayOneShot(healthGain);
        }
    }

    public void PlayWhenHealthPackAppears()
    {
        if (sound)
        {
            audioSource.volume = 1f;
            audioSource.PlayOneShot(whenHealthPackAppears);
        }
    }
}
