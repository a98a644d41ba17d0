using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
{
    /// <summary>
    /// Looks up assets by key in the collection ScriptableObject at a Resources path, loaded on the
    /// first lookup. A missing collection is logged once; a missing key is logged and gives the
    /// default (null).
    /// </summary>
    public class AssetProvider<TKey, TAsset>
    {
        private readonly string collectionPath;
        private IDictionary<TKey, TAsset> assets;
        private bool loaded;

        public AssetProvider(string collectionPath)
        {
            this.collectionPath = collectionPath;
        }

        public TAsset GetAsset(TKey key)
        {
            if (!loaded)
            {
                Load();
            }

            TAsset asset;
            if (assets != null && assets.TryGetValue(key, out asset))
            {
                return asset;
            }

            Log.Warning(LogCategory.RESOURCES, WarningCodes.UNABLE_TO_LOAD_RESOURCE, "No entry " + key + " in " + collectionPath);
            return default(TAsset);
        }

        private void Load()
        {
            loaded = true;
            ICollectionScriptableObject<TKey, TAsset> collection =
                ResourceManager.Get<ScriptableObject>(collectionPath) as ICollectionScriptableObject<TKey, TAsset>;
            if (collection == null)
            {
                Log.Error(LogCategory.RESOURCES, WarningCodes.UNABLE_TO_LOAD_RESOURCE,
                    "No collection of " + typeof(TKey).Name + " to " + typeof(TAsset).Name + " at " + collectionPath);
                return;
            }
            assets = collection.GetCollection();
        }
    }
}
