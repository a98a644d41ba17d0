/*
 * Maps each PopupNames value to a prefab path string in an Inspector-edited asset, returned whole
 * by GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class PopupPrefabPathCollectionSO : ScriptableObject, ICollectionScriptableObject<PopupNames, string>
    {
        [System.Serializable]
        public class StringAtlas : AssetCollection<PopupNames, string>.Serialized { }

        /// <summary>
        /// Instantiated here so a new asset starts with an empty map rather than none.
        /// </summary>
        public StringAtlas Entries = new StringAtlas();

        public SerializableDictionary<PopupNames, string> GetCollection()
        {
            return Entries;
        }
    }
}
