/*
 * Each call builds a new InternalList and fills it from the provider. Adding or removing entries
 * in the result leaves the provider's list alone, but the layout objects themselves are shared.
 */
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services
{
    /// <summary>
    /// The battle layouts, from the bound IBattleLayoutConfigurationProvider.
    /// </summary>
    public class BattleLayoutConfigurationService
    {
        public InternalList<BattleLayoutVO> GetAllConfigurations()
        {
            InternalList<BattleLayoutVO> layouts = new InternalList<BattleLayoutVO>();
            layouts.AddRange(ExternalDependenciesRegistry.Get<IBattleLayoutConfigurationProvider>().GetLayouts());
            return layouts;
        }
    }
}
