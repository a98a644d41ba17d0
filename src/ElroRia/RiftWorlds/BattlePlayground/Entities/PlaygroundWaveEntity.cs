/*
 * Provides a wave entity with fixed values for the battle playground: wave index 0, unlimited
 * mana, no healing, no enemies and no wave leader. Only its Id and layout id can be set.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Collections;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;

namespace ElroRia.RiftWorlds.BattlePlayground.Entities
{
    public class PlaygroundWaveEntity : IWaveEntity
    {
        public PlaygroundWaveEntity(int layoutId)
        {
            // Id stays -1 until code in the same assembly assigns one.
            Id = -1;
            LayoutId = layoutId;
            // An empty read-only list, so code that iterates the enemies never meets null.
            Enemies = new IBattleUnitEntity[0].AsReadOnly();
        }

        public int Id { get; internal set; }

        public int WaveIndex
        {
            get { return 0; }
        }

        public int AvailableMana
        {
            get { return int.MaxValue; }
        }

        public float HealingValue
        {
            get { return 0f; }
        }

        public int LayoutId { get; internal set; }

        public IReadyOnlyList<IBattleUnitEntity> Enemies { get; private set; }

        public bool HasWaveLeader
        {
            get { return false; }
        }

        public IBattleUnitEntity WaveLeader
        {
            get { return null; }
        }
    }
}
