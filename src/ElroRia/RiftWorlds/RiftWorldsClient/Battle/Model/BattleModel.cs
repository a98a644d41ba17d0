using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model
{
    /// <summary>
    /// The battle being fought: which one, against whom, with which of the player's teams, and its
    /// phase; and whether the player's ultimate skills fire by themselves.
    /// </summary>
    public class BattleModel : BaseModel
    {
        public IBattleEntity Battle { get; set; }

        public IWorldEntity BattleWorld { get; set; }

        public BattleNatures BattleNature { get; set; }

        public int PlayerTeamId { get; set; }

        public BattlePhases Phase { get; set; }

        public bool AutomaticUltimateSkills { get; set; }

        /// <summary>
        /// The spawn service of the enemy's side: the battle's one spawn service, which answers for both.
        /// </summary>
        public BaseHeroSpawnService EnemyHeroSpawnService
        {
            get { return ServiceRegistry.Get<HeroSpawnService>(); }
        }

        public bool IsInBattle
        {
            get { return Phase != BattlePhases.NON_BATTLE; }
        }
    }
}
