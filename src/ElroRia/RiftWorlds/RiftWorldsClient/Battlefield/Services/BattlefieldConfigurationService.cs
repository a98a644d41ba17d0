using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// Where the battle being fought takes place, for the battlefield to show it.
    /// </summary>
    public class BattlefieldConfigurationService
    {
        public IBattleLocationEntity CurrentLocation { get; set; }
    }
}
