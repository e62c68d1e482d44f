/*
 * Each physics step copies PlayManager's effect and music slider values onto the horn and
 * background music volumes. PlayHorn plays the horn and PlayMusic toggles the music's playOnAwake
 * flag.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource Horn;
    public AudioSource BGMusic;
    void FixedUpdate()
    {
        if (Horn)
        {
            Horn.volume = PlayManager.instance.EffectSlider.value;
        }
        if (BGMusic)
        {
            BGMusic.volume = PlayManager.instance.MusicSlider.value;
        }
    }
    public void PlayHorn()
    {
        Horn.Play();
    }
    public void PlayMusic()
    {
        // Only flips playOnAwake, which matters the next time the source wakes; current playback
        // is not started or stopped.
        if (!BGMusic.playOnAwake)
        {
            BGMusic.playOnAwake = true;
        }
        else
        {
            BGMusic.playOnAwake = false;
        }
    }
}
