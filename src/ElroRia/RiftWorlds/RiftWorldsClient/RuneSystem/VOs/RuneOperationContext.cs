using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs
{
    /// <summary>
    /// Opens a confirmation of a rune operation: the hero, the rune, the operation and its cost, and the
    /// PvE battle a rune sold from the battle's rewards came from (-1 for none), or what runs after a
    /// power-up.
    /// </summary>
    public class RuneOperationContext : TransitionContext
    {
        public RuneOperationContext(long heroId, int runeId, RuneOperationType operationType, CostVO cost, int pveBattleId)
        {
            HeroId = heroId;
            RuneId = runeId;
            OperationType = operationType;
            Cost = cost;
            PveBattleId = pveBattleId;
        }

        public RuneOperationContext(long heroId, int runeId, RuneOperationType operationType, CostVO cost, GenericAction onPowerUpActionFinished)
            : this(heroId, runeId, operationType, cost, -1)
        {
            OnPowerUpActionFinished = onPowerUpActionFinished;
        }

        public long HeroId { get; private set; }

        public int RuneId { get; private set; }

        public RuneOperationType OperationType { get; private set; }

        public CostVO Cost { get; private set; }

        public int PveBattleId { get; private set; }

        public GenericAction OnPowerUpActionFinished { get; private set; }
    }
}
