/*
 * Balancing provider that loads a ContentGateConfigurationSO through BaseBalancingProvider's
 * GetData at DataObjectPath. It serves the content gate entries.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// Serves the content gates from the bundled ContentGateConfigurationSO.
    /// </summary>
    public class UnityContentGateConfigurationProvider : BaseBalancingProvider<ContentGateConfigurationSO>, IContentGateConfigurationProvider
    {
        /// <summary>
        /// This constant is the single source of the asset path; DataObjectPath returns it.
        /// </summary>
        public const string ConfigurationPath = "Configuration/ContentGateConfiguration";

        public override string DataObjectPath
        {
            get { return ConfigurationPath; }
        }

        public IList<ContentGateVO> GetContentGates()
        {
            // ConfigEntries is handed out as an IList rather than a read-only list.
            return GetData().ConfigEntries;
        }
    }
}
