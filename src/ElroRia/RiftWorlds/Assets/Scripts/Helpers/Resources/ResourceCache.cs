/*
 * Keeps a scene-independent cache of Unity assets loaded through ResourceManager, keyed by
 * requested type and lowercase path. Get and Load fill the cache synchronously on a miss.
 * LoadAsync instead starts a coroutine that stores the asset when its request completes and then
 * runs the caller's callback. A set of lowercase paths tracks async loads in flight so the same
 * path is not requested twice at once. ClearCache unloads cached non-GameObject assets and empties
 * every group, and CancelAllOperations stops in-flight loads.
 */
using System;
 using System.Collections;
 using System.Collections.Generic;
 using ElroRia.RiftWorlds.GeneralUtilities.Logging;
 using UnityEngine;
 using Object = UnityEngine.Object;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
 {
     public class ResourceCache : MonoBehaviour
     {
         static ResourceCache instance;
 
         HashSet<string> pendingAsyncOperations = new HashSet<string>();
         /// <summary>
         /// The outer key is the type argument given to Get, Load or LoadAsync, not the asset's
         /// runtime type, so the same path fetched as two types is loaded and cached twice.
         /// </summary>
         Dictionary<Type, Dictionary<string, Object>> cachedObjects = new Dictionary<Type, Dictionary<string, Object>>(); 
 
         public static ResourceCache Instance
         {
             get
             {
                 // Unity's overloaded null check also treats a destroyed instance as null, so a
                 // new host GameObject is created; DontDestroyOnLoad keeps it across scene loads.
                 if (instance == null)
                 {
                     GameObject go = new GameObject("ResourceCache");
                     instance = go.AddComponent<ResourceCache>();
                     DontDestroyOnLoad(go);
                 }
                 return instance;
             }
         }
 
         public bool IsInCache<T>(string assetPath)
         {
             string lowerAssetPath = assetPath.ToLower();
             Type type = typeof(T);
             
             if (cachedObjects.TryGetValue(type, out Dictionary<string, Object> group))
             {
                 if (group.ContainsKey(lowerAssetPath))
                 {
                     return true;
                 }
             }
 
             return false;
         }
 
         public void CancelAllOperations()
         {
             // Stopping the coroutines means their assets are never stored and their callbacks
             // never run; clearing the set lets later LoadAsync calls for those paths start fresh
             // requests.
             StopAllCoroutines();
             pendingAsyncOperations.Clear();
         }
 
         public void ClearCache()
         {
             foreach (KeyValuePair<Type, Dictionary<string, Object>> pair in cachedObjects)
             {
                 // GameObject entries are only dropped from the dictionary, while every other
                 // asset is first passed to Resources.UnloadAsset. The per-type groups stay in
                 // place, emptied.
                 if (!typeof(GameObject).IsAssignableFrom(pair.Key))
                 {
                     foreach (Object unityObj in pair.Value.Values)
                     {
                         UnityEngine.Resources.UnloadAsset(unityObj);
                     }
                 }
                 pair.Value.Clear();
             }
         }
         
         public GameObject GetPrefabWithComponent<T>(string pathToResource) where T : Component
         {
             GameObject go = Get<GameObject>(pathToResource);
             if (go != null)
             {
                 T component = go.GetComponent<T>();
                 if (component == null)
                 {
                     Log.Warning(LogCategory.UI, 1, $"Asset does not have required component! {pathToResource} - {typeof(T)}");
                 }
                 return go;
             }
             Log.Warning(LogCategory.UI, 1, "Asset failed to load: " + pathToResource);
             return null;
         }
 
         public T Get<T>(string assetPath) where T : Object
         {
             // Keys are lowercased, matching the lowercased path ResourceManager uses, so
             // "UI/Icon" and "ui/icon" share one entry.
             string lowerAssetPath = assetPath.ToLower();
             Type type = typeof(T);
             
             if (cachedObjects.TryGetValue(type, out var group))
             {
                 if (group.TryGetValue(lowerAssetPath, out Object unityObj))
                 {
                     return unityObj as T;
                 }
             }
 
             Log.Info(LogCategory.UI, 5, "Unable to find element in cache, loading on the fly. " + assetPath);
             T element = ResourceManager.Get<T>(assetPath);
             // Whatever the load returned, null included, is stored, so a later Get of the same
             // type and path is answered from the cache.
             Store(lowerAssetPath, element);
             return element;
         }
 
         void Store<T>(string lowerAssetPath, T element) where T : Object
         {
             Type type = typeof(T);
             
             if (!cachedObjects.TryGetValue(type, out var group))
             {
                 cachedObjects[type] = new Dictionary<string, Object>
                 {
                     {
                         lowerAssetPath, element
                     }
                 };
             }
             else
             {
                 if (!group.TryGetValue(lowerAssetPath, out Object unityObj))
                 {
                     cachedObjects[type][lowerAssetPath] = element;
                 }
                 else
                 {
                     Log.Info(LogCategory.UI, 3, "Trying to store asset in cache, but asset is already there! " + lowerAssetPath);
                 }
             }
         }
 
         public void Load<T>(string assetPath) where T : Object
         {
             string lowerAssetPath = assetPath.ToLower();
             Type type = typeof(T);
             
             if (cachedObjects.TryGetValue(type, out var group))
             {
                 if (group.TryGetValue(lowerAssetPath, out Object unityObj))
                 {
                     return;
                 }
             }
             
             T element = ResourceManager.Get<T>(assetPath);
             Store(lowerAssetPath, element);
         }
         
         public AsyncResourceRequest<T> LoadAsync<T>(string assetPath, Action callback) where T : Object
         {
             string lowerAssetPath = assetPath.ToLower();
             
             // The pending check uses the path alone, so a path already loading under any type
             // makes this call run the callback at once and return null, without waiting for that
             // load.
             if (pendingAsyncOperations.Contains(lowerAssetPath))
             {
                 callback();
                 return null;
             }
             
             if (IsInCache<T>(assetPath))
             {
                 callback();
                 return null;
             }
 
             AsyncResourceRequest<T> asyncRequest = ResourceManager.GetAsync<T>(assetPath);
             if (asyncRequest == null)
             {
                 Log.Warning(LogCategory.UI, 2, "Unable to load an asset async " + assetPath);
                 callback();
                 return null;
             }
 
             // The path is marked pending before the coroutine starts and unmarked inside it only
             // after the asset is stored, so the callback can read the asset from the cache.
             pendingAsyncOperations.Add(lowerAssetPath);
             StartCoroutine(LoadAsync(asyncRequest, lowerAssetPath, callback));
 
             return asyncRequest;
         }
         
         IEnumerator LoadAsync<T>(AsyncResourceRequest<T> asyncRequest, string lowerAssetPath, Action callback) where T : Object
         {
             yield return asyncRequest.Load();
             T loadedObject = asyncRequest.LoadedAsset;
             Store(lowerAssetPath, loadedObject);
             pendingAsyncOperations.Remove(lowerAssetPath);
             callback();
         }
     }
 }
