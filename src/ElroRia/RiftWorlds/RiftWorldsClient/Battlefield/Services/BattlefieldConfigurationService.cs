using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// Where the battle being fought takes place and the location's layout, for the battlefield to show
    /// them.
    /// </summary>
    public class BattlefieldConfigurationService
    {
        public IBattleLocationEntity CurrentLocation { get; set; }

        public BattleLayoutVO CurrentLayout
        {
            get { return CurrentLocation.Layout; }
        }
    }
}
