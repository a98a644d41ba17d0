/*
 * Maps each tutorial Characters value to a string in an Inspector-edited asset and returns that
 * map from GetCollection.
 */
using System;
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Resources.SOs
{
    public class CharacterStringCollectionSO : ScriptableObject, ICollectionScriptableObject<Characters, string>
    {
        [System.Serializable]
        public class StringAtlas : AssetCollection<Characters, string>.Serialized { }

        public StringAtlas Entries = new StringAtlas();

        /// <summary>
        /// Hands out the field itself, so the caller shares this asset's map rather than a copy.
        /// </summary>
        public SerializableDictionary<Characters, string> GetCollection()
        {
            return Entries;
        }
    }
}
