/*
 * Loads the scene named in GameMannager.nameNextScene, or nameSceneStart when none is set, and
 * clears the request so it is used once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneController : MonoBehaviour
{
    private void Start()
    {
        string nameScene = string.IsNullOrEmpty(GameMannager.nameNextScene) ? GameMannager.nameSceneStart : GameMannager.nameNextScene;
        GameMannager.nameNextScene = string.Empty;
        SceneManager.LoadScene(nameScene);
    }
}
