using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PointEvent.Balancing.Services
{
    /// <summary>
    /// A point event's texts and conditions by its configuration id, from the bound
    /// IPointEventConfigurationProvider.
    /// </summary>
    public class PointEventConfigurationService
    {
        public EventConfigurationVO GetEventConfiguration(int configId)
        {
            return GetConfiguration(configId);
        }

        /// <summary>
        /// The conditions in the order the rules list them.
        /// </summary>
        public IReadyOnlyList<EventConditionVO> GetEventConditions(int configId)
        {
            return GetConfiguration(configId).Conditions.ToReadOnly();
        }

        private static PointEventConfigurationVO GetConfiguration(int configId)
        {
            return ExternalDependenciesRegistry.Get<IPointEventConfigurationProvider>().GetPointEventConfigurations()[configId];
        }
    }
}
