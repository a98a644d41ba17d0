/*
 * Unity asset that holds the camera configuration.
 */
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Balancing.VOs;

namespace ElroRia.RiftWorlds.Config
{
    public class CameraConfigurationSO : ScriptableObject
    {
        #region Members
        /// <summary>
        /// Initialized so that a new asset starts with a configuration object rather than null.
        /// </summary>
        public CameraConfigurationVO Configuration = new CameraConfigurationVO();
        #endregion
    }
}
