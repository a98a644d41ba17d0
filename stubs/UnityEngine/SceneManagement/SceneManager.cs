// Stand-in for the Unity engine: scene loading. There are no scene files: the host program registers, for
// each scene name, a builder that creates the scene's root objects. Loading a scene destroys the roots that
// are not kept by DontDestroyOnLoad, runs the builder, then wakes the new objects together, as a loaded scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal string m_Name;

        public string name
        {
            get { return m_Name; }
        }

        public bool IsValid()
        {
            return m_Name != null;
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> s_Pending = new List<KeyValuePair<string, AsyncOperation>>();
        private static Scene s_Active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // The host's part: what a scene holds.
        public static void RegisterBuilder(string sceneName, Action build)
        {
            s_Builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            s_Pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, operation));
            return operation;
        }

        internal static void ProcessPendingLoads()
        {
            foreach (KeyValuePair<string, AsyncOperation> pending in s_Pending.ToArray())
            {
                if (!pending.Value.allowSceneActivation)
                {
                    pending.Value.progress = 0.9f;
                    continue;
                }
                s_Pending.Remove(pending);
                Load(pending.Key);
                pending.Value.Complete();
            }
        }

        private static void Load(string sceneName)
        {
            Action build;
            if (!s_Builders.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject root in PlayerLoop.SceneRoots())
            {
                if (!root.m_Persistent)
                {
                    PlayerLoop.DestroyNow(root);
                }
            }
            s_Active = new Scene { m_Name = sceneName };
            PlayerLoop.BuildScene(build);
            Time.LevelLoaded();
            if (sceneLoaded != null)
            {
                sceneLoaded(s_Active, LoadSceneMode.Single);
            }
        }

        internal static void ResetState()
        {
            s_Pending.Clear();
            s_Active = default(Scene);
        }
    }
}
