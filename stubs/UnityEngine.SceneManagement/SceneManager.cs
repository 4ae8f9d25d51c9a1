// Stand-in for Unity's SceneManager (scenes are builders registered by the host, not scene files): not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string activeName = "";
        private static string pending;
        private static bool loading;

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                // An unknown scene name throws here, whereas Unity only logs an error and loads
                // nothing.
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            }
            if (EngineLoop.inFrame || loading)
            {
                pending = sceneName;
            }
            else
            {
                // Outside a frame or a load, the scene is built at once, whereas Unity's LoadScene
                // finishes only in the next frame.
                Load(sceneName);
            }
        }

        public static Scene GetActiveScene()
        {
            return new Scene(activeName);
        }

        internal static void LoadPending()
        {
            string next = pending;
            pending = null;
            if (next != null)
            {
                Load(next);
            }
        }

        internal static void Reset()
        {
            activeName = "";
            pending = null;
            loading = false;
        }

        private static void Load(string sceneName)
        {
            loading = true;
            try
            {
                foreach (GameObject go in EngineLoop.objects.ToArray())
                {
                    if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad)
                    {
                        go.DestroyTree();
                    }
                }
                activeName = sceneName;
                builders[sceneName]();
            }
            finally
            {
                loading = false;
            }
        }
    }
}
