/*
 * Wraps a runtime key-to-asset dictionary and answers lookups, falling back to DefaultValue for
 * missing keys; Serialized is a dictionary type for Inspector data.
 */
using System;
using System.Collections.Generic;
using Assets;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs
{
    [Serializable]
    public class AssetCollection<TKeyType, TAssetType>
    {
        [Serializable]
        public class Serialized : SerializableDictionary<TKeyType, TAssetType> { }

        /// <summary>
        /// Holds the caller's dictionary by reference: SetAssets does not copy, and Clear empties
        /// that same dictionary for every holder.
        /// </summary>
        private Dictionary<TKeyType, TAssetType> assets;

        public TAssetType DefaultValue;

        public AssetCollection(Dictionary<TKeyType, TAssetType> assets)
        {
            SetAssets(assets);
            DefaultValue = default(TAssetType);
        }

        public AssetCollection()
            : this(new Dictionary<TKeyType, TAssetType>())
        {
        }

        public virtual TAssetType GetAsset(TKeyType key)
        {
            TAssetType value;
            // Missing keys yield DefaultValue, null for Sprite unless reassigned.
            if (!assets.TryGetValue(key, out value))
            {
                value = DefaultValue;
            }
            return value;
        }

        public void SetAssets(Dictionary<TKeyType, TAssetType> assets)
        {
            this.assets = assets;
        }

        public void Clear()
        {
            assets.Clear();
        }
    }
}
