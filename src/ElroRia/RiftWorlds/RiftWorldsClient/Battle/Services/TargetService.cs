using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// Finds heroes for a hero to aim at among the living heroes of the battle, never the hero itself.
    /// </summary>
    public class TargetService
    {
        /// <summary>
        /// The living hero of the team nearest to the position; null when there is none.
        /// </summary>
        public ITarget GetNearestTarget(HeroAdapter hero, Teams team, RVector3 position)
        {
            return FindNearest(hero, team, position, Vector3.zero, HeroTypes.None);
        }

        /// <summary>
        /// The living ally of the hero nearest to it that stands ahead of it in the direction, leaving
        /// out heroes of the excluded types; null when there is none.
        /// </summary>
        public ITarget GetClosestAllyInEnemyDirection(HeroAdapter hero, RVector3 direction, HeroTypes excludedTypes)
        {
            return FindNearest(hero, hero.Team, hero.Position, direction.ToVector3(), excludedTypes);
        }

        /// <summary>
        /// The heroes of the attacker's team (with affectsAllies, the attacker too) and of the other team
        /// (with affectsEnemies) that stand within the radius of the position, by their centre or, with
        /// includeAgentRadius, by the edge of their body.
        /// </summary>
        public List<ITarget> GetTargetsInCircle(IAttacker owner, RVector3 position, float radius, bool affectsAllies, bool affectsEnemies, bool includeAgentRadius)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();
            Teams ownTeam = owner.Team;
            List<ITarget> targets = new List<ITarget>();
            foreach (HeroAdapter candidate in heroSpawnService.GetSpawnedHeroes<HeroAdapter>())
            {
                bool ally = candidate.Team == ownTeam;
                float reach = radius + (includeAgentRadius ? candidate.AgentRadius : 0f);
                if ((ally ? affectsAllies : affectsEnemies) && RVector3.Distance(candidate.Position, position) <= reach)
                {
                    targets.Add(candidate);
                }
            }
            return targets;
        }

        private static ITarget FindNearest(HeroAdapter hero, Teams team, RVector3 position, Vector3 direction, HeroTypes excludedTypes)
        {
            ITarget nearest = null;
            float nearestDistance = float.MaxValue;
            foreach (ITarget candidate in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<ITarget>(team))
            {
                Vector3 offset = candidate.Position.ToVector3() - position.ToVector3();
                bool ahead = direction == Vector3.zero || Vector3.Dot(offset, direction) > 0;
                if (candidate.InGameId == hero.InGameId || !candidate.IsAlive || !ahead || (candidate.HeroType & excludedTypes) != 0)
                {
                    continue;
                }

                if (offset.sqrMagnitude < nearestDistance)
                {
                    nearest = candidate;
                    nearestDistance = offset.sqrMagnitude;
                }
            }
            return nearest;
        }
    }
}
