/*
 * Sets this object's AudioSource enabled and mute state from the scene type and the global music
 * setting. OnEnable does the work and also runs whenever MusicONOFF raises TurnOnOf; the handler
 * is added in Start and removed in OnDestroy.
 */
using UnityEngine;

public class MusicInLevel : MonoBehaviour
{
    /** audio source component */
    private AudioSource audioSource;

    public bool level = true;
    
    private void Start()
    {
        MusicONOFF.TurnOnOf += OnEnable;
    }

    private void OnDestroy()
    {
        MusicONOFF.TurnOnOf -= OnEnable;
    }

    private void OnEnable()
    {   
        audioSource = GetComponent<AudioSource>();
        // The source starts disabled on every pass. In the two early-return cases (a level source
        // in the main menu, or a menu source in a level) it stays disabled and is only unmuted.
        audioSource.enabled = false;

        if (level)
        {
            if (LevelsManager.IsInMainMenu)
            {
				audioSource.mute = false;
                return;
            }
        }
        else
        {
            if (!LevelsManager.IsInMainMenu)
            {
				audioSource.mute = false;
                return;
            }
        }

        // In all other cases enabled and mute follow the global music flag.
        if (MusicONOFF.music)
        { 
            audioSource.enabled = true;
            audioSource.mute = false;
        }
        else
        { 
            audioSource.enabled = false;
            audioSource.mute = true;
        }
    }
}
