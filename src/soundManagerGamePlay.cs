/*
 * Each method plays or stops one of the three AudioSource fields, which must be assigned first,
 * since calling through a null field throws.
 */
using UnityEngine;

/// <summary>
/// Music and button sounds of the menu.
/// </summary>
public class soundManagerGamePlay : MonoBehaviour
{
    public AudioSource MainMenuMusic;
    public AudioSource SelectionScreenMusic;
    public AudioSource ButtonClickedSound;

    public void PlayMainMenuMusic()
    {
        MainMenuMusic.Play();
    }

    public void PlaySelectionScreenMusic()
    {
        SelectionScreenMusic.Play();
    }

    public void StopSelectionScreenMusic()
    {
        SelectionScreenMusic.Stop();
    }

    public void playButtonClickedSound()
    {
        ButtonClickedSound.Play();
    }
}
