using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Balancing.Entities.impl
{
    /// <summary>
    /// A zone made from its configuration; its battles are added by whoever makes them, in their order.
    /// </summary>
    public abstract class ZoneEntity<T> : IZoneEntity<T>
    {
        private readonly List<T> battles = new List<T>();

        protected ZoneEntity(ZoneConfigurationVO configuration)
        {
            Configuration = configuration;
        }

        public ZoneConfigurationVO Configuration { get; private set; }

        public IReadyOnlyList<T> Battles
        {
            get { return battles.ToReadOnly(); }
        }

        public void AddBattle(T battle)
        {
            battles.Add(battle);
        }
    }
}
