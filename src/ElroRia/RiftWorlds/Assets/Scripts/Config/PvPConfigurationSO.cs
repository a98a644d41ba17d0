/*
 * Unity asset that bundles the general PvP settings, per-league settings keyed by PvPLeagues
 * values, and the daily highscore reward entries.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PvPConfigurationSO : ScriptableObject
    {
        /// <summary>
        /// Subclass with fixed type arguments so Unity can serialize the league map.
        /// </summary>
        [System.Serializable]
        public class PvPLeaguesLookUp : global::Assets.SerializableDictionary<PvPLeagues, PvPLeagueConfigurationVO>
        {
        }
        public PvPConfigurationVO Configuration;
        public PvPLeaguesLookUp LeagueConfigurations;
        public DailyHighscoreRewardConfigurationVO[] DailyRewards;
    }
}
