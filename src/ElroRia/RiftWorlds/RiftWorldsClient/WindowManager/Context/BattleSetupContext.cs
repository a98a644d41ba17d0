/*
 * Defines a TransitionContext that carries an IBattleEntity to the dialog it opens. The battle is
 * set once in the constructor and has only a private setter.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context
{
    /// <summary>
    /// Opens the battle setup for a battle.
    /// </summary>
    public class BattleSetupContext : TransitionContext
    {
        public BattleSetupContext(IBattleEntity battle)
        {
            Battle = battle;
        }

        public IBattleEntity Battle { get; private set; }
    }
}
