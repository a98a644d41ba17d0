 /*
  * Base for providers that read one ScriptableObject collection from a Resources path and unpack
  * it into their own lookup structures. Subclass getters call Load first. Load fetches the
  * collection through ResourceManager at most once until Unload, hands a found collection to
  * ParseCollection, and logs an error otherwise.
  */
 using ElroRia.RiftWorlds.GeneralUtilities.Logging;
 using JetBrains.Annotations;
 using UnityEngine;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
 {
     public abstract class BaseComplexAssetProvider<TCollectionType> where TCollectionType : ScriptableObject
     {
         public readonly string CollectionPath;
         
         public BaseComplexAssetProvider(string collectionPath)
         {
             AssetsLoaded = false;
             CollectionPath = collectionPath;
         }
         
         public bool AssetsLoaded { get; private set; }
         
         public void Load()
         {
             if (AssetsLoaded) return;
             
             TCollectionType collection = ResourceManager.Get<TCollectionType>(CollectionPath);
             if (collection != null)
             {
                 ParseCollection(collection);
             }
             else
             {
                 Log.Error(LogCategory.UI, 1, $"[{GetType().Name}] Could not load collection at path: {CollectionPath}!");
             }
             // Set even when loading failed, so a missing collection is logged once and not
             // retried until Unload.
             AssetsLoaded = true;
         }
 
         public void Unload()
         {
             AssetsLoaded = false;
             UnloadAssets();
         }
         
         [NotNull]
         protected abstract void ParseCollection(TCollectionType collection);
         
         [CanBeNull]
         protected abstract void UnloadAssets();
     }
 }
