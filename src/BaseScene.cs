/*
 * Loads scenes while remembering the name of the scene left behind, in a static field shared by
 * all scenes. ProcessBackBtn forwards to the overridable OnBaseBack.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaseScene : MonoBehaviour
{
    private static string prevScene = string.Empty;

    protected void ProcessBackBtn()
    {
        OnBaseBack();
    }

    protected virtual void OnBaseBack()
    {
    }

    protected void LoadPrevScene()
    {
        // Falls back to the lobby when nothing has been recorded or the record is the current
        // scene. Trace: Lobby loads BuildUp, so prevScene is "Lobby"; going back from BuildUp
        // loads Lobby and records "BuildUp".
        string sceneName = prevScene;
        if (string.IsNullOrEmpty(sceneName) || sceneName == SceneManager.GetActiveScene().name)
        {
            sceneName = DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE];
        }
        LoadScene(sceneName);
    }

    protected void LoadScene(string sceneName)
    {
        prevScene = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(sceneName);
    }
}
