/*
 * Loads Unity assets by path, first from Resources and then, on a miss, from an asset bundle that
 * AssetBundleManager maps to the path. Get and GetAsync both pass through ValidateGet, which
 * rejects null or empty paths and Component types, and lowercases the path.
 */
using System;
 using ElroRia.RiftWorlds.GeneralUtilities.Logging;
 using JetBrains.Annotations;
 using UnityEngine;
 using Object = UnityEngine.Object;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
 {
     public static class ResourceManager
     {
         static bool ValidateGet<T>(string pathToResource, out string updatedPath)
         {
             updatedPath = pathToResource;
             if (string.IsNullOrEmpty(pathToResource))
             {
                 Log.Warning(LogCategory.UI, 1, "The path is empty or null!");
                 return false;
             }
 
             // Any type deriving from Component, such as a MonoBehaviour script, is refused; the
             // log tells callers to load the GameObject instead.
             if (typeof(Component).IsAssignableFrom(typeof(T)))
             {
                 Log.Error(LogCategory.UI, 1, "Attempting to access a Component through ResourceManager - please get a GameObject and instantiate it instead!");
                 return false;
             }
             
             // For example "Configuration/AssetDatabase/RuneSpritesCollection" becomes
             // "configuration/assetdatabase/runespritescollection".
             updatedPath = pathToResource.ToLower();
             return true;
         }
 
         [CanBeNull]
         public static AsyncResourceRequest<T> GetAsync<T>(string pathToResource) where T : Object
         {
             if (!ValidateGet<T>(pathToResource, out pathToResource))
             {
                 return null;
             }
 
             return new AsyncResourceRequest<T>(pathToResource);
         }
 
         [CanBeNull]
         public static T Get<T>(string pathToResource) where T : Object
         {
             if (!ValidateGet<T>(pathToResource, out pathToResource))
             {
                 return null;
             }
 
             T loadedObject = UnityEngine.Resources.Load<T>(pathToResource);
             if (loadedObject != null)
             {
                 return loadedObject;
             }
 
             // Load from Asset Bundle
             AssetBundle bundle = AssetBundleManager.GetBundleForAsset(pathToResource);
             // With no bundle for the path, the null from Resources.Load is returned; a bundle
             // that lacks the asset also yields null.
             if (bundle != null)
             {
                 string pathInBundle = AssetBundleManager.GetAssetBundleResourcePath(pathToResource);
                 loadedObject = bundle.LoadAsset<T>(pathInBundle);
             }
 
             return loadedObject;
         }
 
         public static void Destroy(Object obj)
         {
             // Object.Destroy defers the destruction until the end of the current frame.
             UnityEngine.Object.Destroy(obj);
         }
     }
 }
