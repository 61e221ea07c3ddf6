/*
 * Plays the menu's one-shot effects and its background music through two audio sources that the
 * scene provides. Effects go through soundSource and music through musicSource, so muting one
 * leaves the other audible, and a muted source stays silent for PlayOneShot too. Awake publishes
 * the static instance and keeps the object across scene loads.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {
    public static SoundsManager instance;

    [Header("Sources")]
    public AudioSource musicSource;
    public AudioSource soundSource;

    [Header("Clips")]
    public AudioClip uiButtonClickClip;
    public AudioClip toggleClickClip;
    public AudioClip coinCollectionClip;
    public AudioClip coinClip;

    // Created once by SingletonPersistanceClass and kept across scenes.
    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayUIButtonClickSound() {
        soundSource.PlayOneShot(uiButtonClickClip);
    }

    public void PlayToggleClickSound() {
        soundSource.PlayOneShot(toggleClickClip);
    }

    public void PlayCoinCollectionSound() {
        soundSource.PlayOneShot(coinCollectionClip);
    }

    public void PlayCoinSound() {
        soundSource.PlayOneShot(coinClip);
    }

    public void MusicOn() {
        musicSource.mute = false;
        // MusicOn restarts playback after unmuting, while MusicOff only mutes; SoundOn needs no
        // Play because each effect starts on its own call.
        musicSource.Play();
    }

    public void MusicOff() {
        musicSource.mute = true;
    }

    public void SoundOn() {
        soundSource.mute = false;
    }

    public void SoundOff() {
        soundSource.mute = true;
    }
}
