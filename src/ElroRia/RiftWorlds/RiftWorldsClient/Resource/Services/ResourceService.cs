using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services
{
    /// <summary>
    /// The player's currencies as the server last sent them. A currency the server has not sent
    /// reads as 0.
    /// </summary>
    public class ResourceService
    {
        private readonly Dictionary<ResourceTypes, ResourceVO> resources = new Dictionary<ResourceTypes, ResourceVO>();

        public ResourceVO GetResourceByType(ResourceTypes type)
        {
            ResourceVO resource;
            if (!resources.TryGetValue(type, out resource))
            {
                resource = new ResourceVO { Type = type };
                resources[type] = resource;
            }
            return resource;
        }

        /// <summary>
        /// Stores a currency's amount and refill countdown and raises ResourceUpdatedSignal with them.
        /// </summary>
        public void SetResource(ResourceTypes type, int amount, float secondsToNextUpdate)
        {
            ResourceVO resource = GetResourceByType(type);
            resource.Amount = amount;
            resource.SecondsToNextUpdate = secondsToNextUpdate;
            SignalRegistry<ResourceTypes, int, float>.Get<ResourceUpdatedSignal>().Dispatch(type, amount, secondsToNextUpdate);
        }
    }
}
