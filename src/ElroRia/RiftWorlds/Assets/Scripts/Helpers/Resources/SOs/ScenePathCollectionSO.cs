/*
 * Maps each SceneNames value to a scene path string, edited in the Inspector and returned by
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;
using UnityEngine.Serialization;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class ScenePathCollectionSO : ScriptableObject, ICollectionScriptableObject<SceneNames, string>
    {
        [System.Serializable]
        public class StringAtlas : AssetCollection<SceneNames, string>.Serialized { }

        public StringAtlas Entries = new StringAtlas();

        /// <summary>
        /// The caller receives this asset's own map, so edits through it change this asset
        /// instance.
        /// </summary>
        public SerializableDictionary<SceneNames, string> GetCollection()
        {
            return Entries;
        }
    }
}
