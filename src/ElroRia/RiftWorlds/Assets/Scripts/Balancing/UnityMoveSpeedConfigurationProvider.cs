/*
 * Reads the move speed asset and returns its VO array. Nothing is cached here, so each call goes
 * through the resource manager again.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using IMoveSpeedConfigurationProvider = ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api.IMoveSpeedConfigurationProvider;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityMoveSpeedConfigurationProvider : ExternalService, IMoveSpeedConfigurationProvider
    {
        public const string AssetPath = "Configuration/Heroes/Global/MoveSpeeds";
        public UnityMoveSpeedConfigurationProvider()
        {
        }

        /// <summary>
        /// Implemented explicitly, so this method can be called only through the
        /// IMoveSpeedConfigurationProvider interface, not on the class type.
        /// </summary>
        MoveSpeedConfigurationVO[] IMoveSpeedConfigurationProvider.LoadMoveSpeedConfigurations()
        {
            var moveSpeedConfigurationSO = ResourceManager.Get<MoveSpeedConfigurationSO>(AssetPath);
            return moveSpeedConfigurationSO.VOs;
        }
    }
}
