using UnityEngine;
using UnityEngine.SceneManagement;

// Builds each scene's objects and prefabs in code, as the scene files would hold them.
public static class Scenes
{
    public const string Empty = "Empty";

    public static void Register()
    {
        SceneManager.RegisterScene(Empty, () => { });
    }

    public static void LoadFirst()
    {
        SceneManager.LoadScene(Empty);
    }
}
