using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Services
{
    /// <summary>
    /// Which parts of the game the player has reached: a part opens at the level its gate names, and a
    /// part without a gate is always open.
    /// </summary>
    public class ContentGateService
    {
        public bool IsContentUnlocked(ContentGateTypes contentGate)
        {
            return ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Level >= GetContentUnlockLevel(contentGate);
        }

        /// <summary>
        /// The player level a part opens at; 0 for a part without a gate.
        /// </summary>
        public int GetContentUnlockLevel(ContentGateTypes contentGate)
        {
            foreach (ContentGateVO gate in ExternalDependenciesRegistry.Get<IContentGateConfigurationProvider>().GetContentGates())
            {
                if (gate.Type == contentGate)
                {
                    return gate.UnlockLevel;
                }
            }
            return 0;
        }
    }
}
