/*
 * Checks PvE progress in one of two modes, chosen by the constructor. In battle mode, a
 * non-negative battleId must have been played or, with winRequired, won. In world mode, the
 * difficulty for unlockedWorld must be unlocked. The world constructors store a battleId of -1 to
 * select world mode.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class PvEProgressReachedCondition : BaseTutorialCondition
    {
        private Worlds unlockedWorld;
        private PvEDifficulties difficulty;
        private int battleId;
        private bool winRequired;

        /// <summary>
        /// The world-only form sets the difficulty to Difficulty1.
        /// </summary>
        public PvEProgressReachedCondition(Worlds unlockedWorld) : this(unlockedWorld, PvEDifficulties.Difficulty1)
        {
        }

        public PvEProgressReachedCondition(Worlds unlockedWorld, PvEDifficulties difficulty)
        {
            this.unlockedWorld = unlockedWorld;
            this.difficulty = difficulty;
            battleId = -1;
            winRequired = false;
        }

        public PvEProgressReachedCondition(int battleId) : this(battleId, false)
        {
        }

        public PvEProgressReachedCondition(int battleId, bool winRequired)
        {
            // If a negative battleId is passed here, IsConditionFulfilled checks this world and
            // difficulty instead.
            unlockedWorld = Worlds.Grassland;
            difficulty = PvEDifficulties.Difficulty1;
            this.battleId = battleId;
            this.winRequired = winRequired;
        }

        public override bool IsConditionFulfilled()
        {
            var pveProgressService = ServiceRegistry.Get<PvEProgressService>();

            // A battleId of 0 is a valid battle and selects battle mode; only negative values fall
            // through to the difficulty check.
            if (battleId >= 0)
            {
                var battleProgress = pveProgressService.GetBattleProgressByBattleId(battleId);
                if (!winRequired)
                {
                    // Without winRequired, any progress state other than NotPlayed counts.
                    return battleProgress != PvEBattleProgress.NotPlayed;
                }
                else
                {
                    return IsProgressWon(battleProgress);
                }
                
            }
            else
            {
                return !pveProgressService.IsDifficultyLocked(unlockedWorld, difficulty);
            }
        }

        private bool IsProgressWon(PvEBattleProgress progress)
        {
            // Only the one, two and three star results count as won.
            return progress == PvEBattleProgress.Won1Star || progress == PvEBattleProgress.Won2Star || progress == PvEBattleProgress.Won3Star;
        }
    }
}
