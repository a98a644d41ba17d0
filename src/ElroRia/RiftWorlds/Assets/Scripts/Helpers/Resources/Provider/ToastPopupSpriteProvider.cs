/*
 * Serves icon sets for toast popups by popup type, following the load-once pattern of
 * BaseComplexAssetProvider but written out on its own. GetPopupSprites calls Load first. Load
 * builds a new collection with ToastPopupIconsVO.Empty as its default, fills it when the asset is
 * found, logs an error otherwise, and marks itself loaded either way.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using JetBrains.Annotations;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
{
    public class ToastPopupSpriteProvider
    {
        public readonly string CollectionPath;
        bool assetsLoaded;
        AssetCollection<ToastPopupTypes, ToastPopupIconsVO> toastPopupSprites;

        public ToastPopupSpriteProvider(string collectionPath)
        {
            CollectionPath = collectionPath;
            assetsLoaded = false;
        }

        public ToastPopupIconsVO GetPopupSprites(ToastPopupTypes type)
        {
            Load();
            return toastPopupSprites.GetAsset(type);
        }

        public void Load()
        {
            if (assetsLoaded) return;

            ToastPopupTypesSpriteCollectionSO collection = ResourceManager.Get<ToastPopupTypesSpriteCollectionSO>(CollectionPath);
            
            // The collection is created before the null check, so after any Load this field is
            // non-null even if the asset was missing.
            toastPopupSprites = new AssetCollection<ToastPopupTypes, ToastPopupIconsVO>();
            toastPopupSprites.DefaultValue = ToastPopupIconsVO.Empty;
            
            if (collection != null)
            {
                toastPopupSprites.SetAssets(collection.PopupVoAtlas);
            }
            else
            {
                Log.Error(LogCategory.UI, 1, $"[ToastPopupSpriteProvider] Could not load collection at path: {CollectionPath}!");
            }
            assetsLoaded = true;
        }
        
        [CanBeNull]
        public void Unload()
        {
            assetsLoaded = false;
            // Dropping the reference is enough, since GetPopupSprites reloads before reading it.
            toastPopupSprites = null;
        }
    }
}
