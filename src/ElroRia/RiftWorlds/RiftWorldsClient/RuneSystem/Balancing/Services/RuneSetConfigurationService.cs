using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services
{
    /// <summary>
    /// The rune sets, from the bound IRuneSetConfigurationProvider.
    /// </summary>
    public class RuneSetConfigurationService
    {
        public IList<RuneSetVO> GetRuneSetVOs()
        {
            return ExternalDependenciesRegistry.Get<IRuneSetConfigurationProvider>().GetRuneSetConfigurations();
        }

        /// <summary>
        /// The set of an id; null for an id the configuration lacks.
        /// </summary>
        public RuneSetVO GetRuneSetFromId(int setId)
        {
            foreach (RuneSetVO set in GetRuneSetVOs())
            {
                if (set.Id == setId)
                {
                    return set;
                }
            }
            return null;
        }
    }
}
