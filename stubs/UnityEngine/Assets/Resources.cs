// Stand-in for the Unity engine: Resources. Assets are plain files under the Resources folder beside the
// program: <path>.json for ScriptableObjects, animator controllers and prefabs, <path>.txt for text assets. Art
// (sprites, textures, materials, audio and animation clips) is a blank placeholder named by its path.
// Paths are case-insensitive, as the engine's are; each path loads to one shared object.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        private static Dictionary<string, string> s_Files;
        private static string s_Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // The folder the assets are read from.
        public static string RootPath
        {
            get { return s_Root; }
            set
            {
                s_Root = value;
                s_Files = null;
                s_Loaded.Clear();
            }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Normalize(path);
            // Art types get a placeholder even when no file exists at the path, unlike Unity,
            // which returns null for a path with no asset.
            if (IsArt(systemTypeInstance))
            {
                return Placeholder(path, key, systemTypeInstance);
            }
            Object asset = LoadAsset(key, systemTypeInstance);
            GameObject prefab = asset as GameObject;
            if (prefab != null && typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                return prefab.GetComponent(systemTypeInstance);
            }
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            // The load runs at once and the request is complete before it is returned, unlike
            // Unity, which loads in the background over later frames.
            ResourceRequest request = new ResourceRequest();
            request.m_Asset = Load(path, type);
            request.Complete();
            return request;
        }

        /// <summary>
        /// Nothing is unloaded in this stub; Unity frees the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        /// <summary>
        /// Completes at once without unloading anything, unlike Unity, which frees unused assets
        /// over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation operation = new AsyncOperation();
            operation.Complete();
            return operation;
        }

        internal static void ClearCache()
        {
            s_Loaded.Clear();
        }

        private static string Normalize(string path)
        {
            return path.Replace('\\', '/').Trim('/').ToLowerInvariant();
        }

        private static bool IsArt(Type type)
        {
            return typeof(Sprite).IsAssignableFrom(type) || typeof(Texture).IsAssignableFrom(type)
                || typeof(Material).IsAssignableFrom(type) || typeof(AudioClip).IsAssignableFrom(type)
                || typeof(AnimationClip).IsAssignableFrom(type);
        }

        private static Object Placeholder(string path, string key, Type type)
        {
            string cacheKey = key + "|" + type.FullName;
            Object placeholder;
            if (!s_Loaded.TryGetValue(cacheKey, out placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = path;
                s_Loaded[cacheKey] = placeholder;
            }
            return placeholder;
        }

        private static Object LoadAsset(string key, Type type)
        {
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset))
            {
                return asset;
            }
            string file;
            if (Files().TryGetValue(key + ".json", out file))
            {
                asset = AssetLoader.Load(file, key, s_Loaded);
            }
            else if (Files().TryGetValue(key + ".txt", out file))
            {
                asset = new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
                s_Loaded[key] = asset;
            }
            return asset;
        }

        private static Dictionary<string, string> Files()
        {
            if (s_Files == null)
            {
                s_Files = new Dictionary<string, string>();
                if (Directory.Exists(s_Root))
                {
                    foreach (string file in Directory.GetFiles(s_Root, "*", SearchOption.AllDirectories))
                    {
                        s_Files[Normalize(Path.GetRelativePath(s_Root, file))] = file;
                    }
                }
            }
            return s_Files;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        public Object asset
        {
            get { return m_Asset; }
        }
    }
}
