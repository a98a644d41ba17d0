/*
 * Unity asset for one hero that holds externals, balancing, behaviour and a trigger collection.
 * ToHeroConfiguration packs the first three into a runtime HeroConfigurationVO.
 */
using System.Linq;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using UnityEngine;
using Sprite = UnityEngine.Sprite;

namespace ElroRia.RiftWorlds.Config
{
    public class HeroConfigurationSO : ScriptableObject
    {
        public HeroExternalsConfigurationVO Externals;
        [Tooltip("This data comes from the google spreadsheet.")]
        public HeroBalancingConfigurationVO Balancing;
        public HeroBehaviourConfigurationVO Behaviour;
        public TriggerCollection Triggers = new TriggerCollection();

        /// <summary>
        /// Triggers stays on the asset and is not part of the returned VO.
        /// </summary>
        public HeroConfigurationVO ToHeroConfiguration()
        {
            return new HeroConfigurationVO(Externals, Balancing, Behaviour);
        }
    }
}
