/*
 * Answers whether a battle id is the single tutorial battle, comparing it with the BattleId of the
 * tutorial configuration, which is fetched anew from the registry on each call.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services
{
    /// <summary>
    /// The tutorial's setup, from the bound ITutorialConfigurationProvider.
    /// </summary>
    public class TutorialConfigurationService
    {
        public bool IsTutorialBattle(int battleId)
        {
            return ExternalDependenciesRegistry.Get<ITutorialConfigurationProvider>().GetTutorialConfiguration().BattleId == battleId;
        }
    }
}
