using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Camera.Services
{
    /// <summary>
    /// Where the cameras look: the middle of a team's heroes still standing.
    /// </summary>
    public class CameraTargetingService
    {
        /// <summary>
        /// The average position of the team's living heroes; the origin when none stands.
        /// </summary>
        public RVector3 GetAveragePosOfTargets(Teams team)
        {
            RVector3 sum = new RVector3(0f, 0f, 0f);
            int count = 0;
            foreach (IBattleHeroEntity hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(team))
            {
                if (hero.IsAlive)
                {
                    sum = sum + hero.Position;
                    count++;
                }
            }
            return count > 0 ? sum * (1f / count) : sum;
        }
    }
}
