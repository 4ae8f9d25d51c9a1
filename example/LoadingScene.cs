using UnityEngine;
using UnityEngine.UI;

// The loading scene (StringHelper.NAME_SCENE_LOADING): a label and the script that loads the next scene.
public static class LoadingScene
{
    public static void Build()
    {
        Scenes.EventSystemObject();
        GameObject canvas = global::Build.Node("Canvas", null, typeof(Canvas));
        global::Build.Text("TxtLoading", canvas.transform, "Loading...");
        new GameObject("LoadingScene", typeof(LoadingSceneController));
    }
}
