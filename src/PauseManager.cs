/*
 * Runs the pause popup. OpenPause shows it and freezes time with Time.timeScale 0, while Resume,
 * Retry and Quit each set timeScale back to 1 and swap the pause icon before continuing. The
 * sliders start from AudioAssistant's stored volumes and send each change straight back to it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{       
    [SerializeField] Button btnQuit;
    [SerializeField] Button btnResume;
    [SerializeField] Button btnRetry;
    [SerializeField] Slider sldSFX;
    [SerializeField] Slider sldSound;
    [SerializeField] Image imgPause;

    [SerializeField] Sprite sprPauseOn;
    [SerializeField] Sprite sprPauseOff;

    BackObj backBtnThis;

    private void Awake()
    {
        btnQuit.onClick.AddListener(Quit);
        btnResume.onClick.AddListener(Resume);
        btnRetry.onClick.AddListener(Retry);

        backBtnThis = GetComponent<BackObj>();
        // Closing the popup through BackObj also runs Resume, so that path unfreezes time as well.
        backBtnThis.delegateOnThisPopUpHide += Resume;

        // The values are set before the listeners are added, so startup does not call back into
        // AudioAssistant.
        sldSFX.value = AudioAssistant.instance.sfxVolume;
        sldSound.value = AudioAssistant.instance.musicVolume;

        sldSFX.onValueChanged.AddListener(SetSliderSFX);
        sldSound.onValueChanged.AddListener(SetSliderSound);
    }

    [ContextMenu("OpenPause")]
    public void OpenPause()
    {        
        gameObject.SetActive(true);
        imgPause.sprite = sprPauseOn;
        Time.timeScale = 0f;
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    void Resume()
    { 
        gameObject.SetActive(false);
        Time.timeScale = 1f;
        imgPause.sprite = sprPauseOff;
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }
    
    void SetSliderSound(float value)
    {
        AudioAssistant.instance.ChangeMusicVolume(value);
    }

    void SetSliderSFX(float value)
    {
        AudioAssistant.instance.ChangeSFXVolume(value);
    }

    void Retry()
    {
        // timeScale is global, so it is reset before loading; otherwise the reloaded scene would
        // stay frozen.
        Time.timeScale = 1f;
        imgPause.sprite = sprPauseOff;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    void Quit()
    {
        Time.timeScale = 1f;
        imgPause.sprite = sprPauseOff;
        GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE]);
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }
}
