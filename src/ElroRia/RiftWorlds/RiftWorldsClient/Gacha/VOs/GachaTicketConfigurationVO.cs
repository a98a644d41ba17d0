using System;
using Assets;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs
{
    /// <summary>
    /// A kind of gacha ticket: its name, rarity (which sets the summoning's effects), the star range
    /// of the heroes it summons, the soft currency a summoning costs besides the ticket, and the
    /// weights of the hero rarities the server rolls from.
    /// </summary>
    [Serializable]
    public class GachaTicketConfigurationVO
    {
        public int Id;
        public string Name;
        public Rarities Rarity;
        public int MinStars;
        public int MaxStars;
        public int SoftCurrencyCost;
        public RarityWeightDictionary HeroRarityWeights = new RarityWeightDictionary();

        [Serializable]
        public class RarityWeightDictionary : SerializableDictionary<Rarities, int>
        {
        }
    }
}
