// A stand-in for the engine, not the engine: scenes are not files here. A load or unload is only
// recorded, as the engine does, and applied at the end of the frame, when the host is asked to
// build the scene that is loaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Raised with a scene's name when the host is to build its objects.
        /// </summary>
        public static event Action<string> sceneRequested;

        /// <summary>
        /// The scene that new objects belong to: the one being built, else the running one.
        /// </summary>
        internal static string current;
        internal static readonly List<string> loaded = new List<string>();
        /// <summary>
        /// The requests of this frame; a null mode is an unload.
        /// </summary>
        internal static readonly List<(string scene, LoadSceneMode? mode)> requests = new List<(string, LoadSceneMode?)>();

        public static int sceneCount => loaded.Count;

        public static Scene GetSceneAt(int index)
        {
            return new Scene { name = loaded[index] };
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            requests.Add((sceneName, mode));
        }

        public static void UnloadScene(string sceneName)
        {
            requests.Add((sceneName, null));
        }

        internal static void ApplyRequests()
        {
            foreach ((string scene, LoadSceneMode? mode) in requests.ToList())
            {
                bool single = mode == LoadSceneMode.Single;
                foreach (GameObject gameObject in Object.live.Where(o => single || (mode == null && o.scene == scene)).ToList())
                {
                    Object.Destroy(gameObject);
                }
                if (single)
                    loaded.Clear();
                if (mode == null)
                {
                    loaded.Remove(scene);
                }
                else
                {
                    loaded.Add(scene);
                    current = scene;
                    sceneRequested?.Invoke(scene);
                }
                current = loaded.FirstOrDefault();
            }
            requests.Clear();
        }
    }
}
