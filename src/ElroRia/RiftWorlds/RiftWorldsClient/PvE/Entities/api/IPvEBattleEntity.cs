using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Balancing.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api
{
    /// <summary>
    /// A battle of a PvE zone: its name as shown in the level list, how far the player got in it and
    /// the reward it gives.
    /// </summary>
    public interface IPvEBattleEntity : IBattleEntity
    {
        new LocalizableText Name { get; }

        PvEBattleProgress ProgressState { get; }

        RewardConfigurationVO Reward { get; }
    }
}
