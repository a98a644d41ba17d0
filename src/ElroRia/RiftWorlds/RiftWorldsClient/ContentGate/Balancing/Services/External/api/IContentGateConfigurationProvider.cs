/*
 * Source of the content gates as an IList, bound to a Unity implementation by GameInitializer.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api
{
    /// <summary>
    /// Serves the content gates.
    /// </summary>
    public interface IContentGateConfigurationProvider
    {
        IList<ContentGateVO> GetContentGates();
    }
}
