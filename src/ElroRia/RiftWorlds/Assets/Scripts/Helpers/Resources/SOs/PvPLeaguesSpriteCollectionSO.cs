/*
 * Maps each PvPLeagues value, from the protobuf data namespace, to a Sprite in an Inspector-edited
 * asset exposed through GetCollection.
 */
using Assets;
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class PvPLeaguesSpriteCollectionSO : ScriptableObject, ICollectionScriptableObject<PvPLeagues, Sprite>
    {
        [System.Serializable]
        public class SpriteAtlas : AssetCollection<PvPLeagues, Sprite>.Serialized { }

        public SpriteAtlas Sprites = new SpriteAtlas();

        /// <summary>
        /// Returns the same map object each call rather than a copy.
        /// </summary>
        public SerializableDictionary<PvPLeagues, Sprite> GetCollection()
        {
            return Sprites;
        }
    }
}
