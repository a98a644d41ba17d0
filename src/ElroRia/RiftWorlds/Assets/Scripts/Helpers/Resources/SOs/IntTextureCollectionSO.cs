/*
 * Maps integer keys to Texture2D assets edited in the Inspector and returns that map from
 * GetCollection.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class IntTextureCollectionSO : ScriptableObject, ICollectionScriptableObject<int, Texture2D>
    {
        [System.Serializable]
        public class TextureAtlas : AssetCollection<int, Texture2D>.Serialized { }

        public TextureAtlas Textures = new TextureAtlas();

        /// <summary>
        /// The returned map is the serialized field, so edits through it change this asset.
        /// </summary>
        public SerializableDictionary<int, Texture2D> GetCollection()
        {
            return Textures;
        }
    }
}
