/*
 * Tutorial action that starts the tutorial's configured battle directly. It looks the battle up by
 * the tutorial configuration's battle id, selects it, and then starts it with the id of the
 * current player's first team.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Services.Externals.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Starts the tutorial's battle with the player's first team, instead of opening the home screen.
    /// </summary>
    public class StartFirstTutorialBattleAction : BaseTutorialAction
    {
        public override void PerformAction()
        {
            // The battle id comes from the tutorial configuration, not from map progress.
            int battleId = ExternalDependenciesRegistry.Get<ITutorialConfigurationProvider>().GetTutorialConfiguration().BattleId;
            IPvEBattleEntity battle = ServiceRegistry.Get<PvEWorldsService>().GetBattle(battleId);
            // The battle must be set before the start signal, which carries only a team id.
            SignalRegistry<IPvEBattleEntity>.Get<SetPvEBattleSignal>().Dispatch(battle);
            // Index 0 requires the player to have at least one team.
            SignalRegistry<int>.Get<StartPvEBattleSignal>().Dispatch(ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeams()[0].Id);
        }
    }
}
