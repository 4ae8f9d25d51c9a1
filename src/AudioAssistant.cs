/*
 * Keeps one audio object alive across scene loads. The first instance becomes the static instance,
 * and later ones destroy their own GameObject. Volumes are read from PlayerPrefs on Awake,
 * defaulting to 1, and written back when changed. Shot and PlayMusic only log the clip or track
 * name.
 */
using UnityEngine;

public class AudioAssistant : MonoBehaviour
{
    public static AudioAssistant instance;

    private const string KEY_MUSIC_VOLUME = "MusicVolume";
    private const string KEY_SFX_VOLUME = "SFXVolume";

    public float musicVolume = 1f;
    public float sfxVolume = 1f;

    public string currentMusic;

    private void Awake()
    {
        // A second copy, for example one in a reloaded scene, removes itself and skips loading the
        // prefs.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        musicVolume = PlayerPrefs.GetFloat(KEY_MUSIC_VOLUME, 1f);
        sfxVolume = PlayerPrefs.GetFloat(KEY_SFX_VOLUME, 1f);
    }

    public static void Shot(string clip)
    {
        // Does nothing before any instance has woken, or when the effects volume is 0 or below.
        if (instance == null || instance.sfxVolume <= 0f)
        {
            return;
        }
        Debug.Log("Sound: " + clip);
    }

    public void PlayMusic(string music)
    {
        // Asking for the track already recorded as current does nothing, so repeated scene loads
        // don't restart it.
        if (currentMusic == music)
        {
            return;
        }
        currentMusic = music;
        Debug.Log("Music: " + music);
    }

    public void ChangeMusicVolume(float value)
    {
        musicVolume = value;
        // Written to PlayerPrefs; Program.Quit's PlayerPrefs.Save persists it.
        PlayerPrefs.SetFloat(KEY_MUSIC_VOLUME, value);
    }

    public void ChangeSFXVolume(float value)
    {
        sfxVolume = value;
        PlayerPrefs.SetFloat(KEY_SFX_VOLUME, value);
    }
}
