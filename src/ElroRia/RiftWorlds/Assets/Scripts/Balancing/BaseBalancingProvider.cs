using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// A provider whose balancing comes from one ScriptableObject asset at DataObjectPath, loaded
    /// on the first GetData and kept from then on.
    /// </summary>
    public abstract class BaseBalancingProvider<TSO> : ExternalService where TSO : ScriptableObject
    {
        private TSO data;

        public abstract string DataObjectPath { get; }

        /// <summary>
        /// The asset, or null (logged) when there is none at DataObjectPath.
        /// </summary>
        protected TSO GetData()
        {
            if (data == null)
            {
                data = ResourceManager.Get<TSO>(DataObjectPath);
                if (data == null)
                {
                    Log.Error(LogCategory.RESOURCES, WarningCodes.UNABLE_TO_LOAD_RESOURCE, "No " + typeof(TSO).Name + " at " + DataObjectPath);
                }
            }
            return data;
        }
    }
}
