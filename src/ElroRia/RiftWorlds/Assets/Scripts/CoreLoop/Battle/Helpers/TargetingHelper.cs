/*
 * Chooses the nearest living target, weighted by the attacker's PreferredTargetType. A preferred
 * target beats a non-preferred one at any distance, and among targets of equal status the smaller
 * squared distance wins. Null and dead entries are skipped, and the result is null when nothing
 * remains.
 */
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    public static class TargetingHelper
    {
        public static ITarget GetClosestPreferedTarget(IAttacker attacker, InternalList<ITarget> targets)
        {
            var minSqrDistance = float.MaxValue;

            Vector3 attackerPosition = attacker.Position.ToVector3();
            ITarget closestTarget = null;

            for (int i = 0; i < targets.Count; i++)
            {
                ITarget target = targets[i];

                if (target == null || target.IsAlive == false)
                {
                    continue;
                }

                // Squared distance is used because it orders targets the same way as true distance
                // without a square root.
                float targetDistance = (target.Position.ToVector3() - attackerPosition).sqrMagnitude;

                // Same prefer status, only care about distance
                if (IsTargetPrefered(attacker ,target) == IsTargetPrefered(attacker ,closestTarget))
                {
                    // A null closestTarget counts as not preferred. With Melee preference, a
                    // ranged target at 2 is taken first, then a melee target at 9 replaces it, and
                    // a later ranged target at 1 is ignored. Ties keep the earlier target.
                    if (targetDistance < minSqrDistance)
                    {
                        closestTarget = target;
                        minSqrDistance = targetDistance;
                    }
                    continue;
                }

                // Only prefered target outweights unpreffered status
                if (IsTargetPrefered(attacker ,target))
                {
                    closestTarget = target;
                    minSqrDistance = targetDistance;
                    continue;
                }
            }

            return closestTarget;
        }

        private static bool IsTargetPrefered(IAttacker attacker ,IBattleHeroEntity target)
        {
            if (target == null)
            {
                return false;
            }

            // Closest makes every non-null target preferred; any other preference than Melee makes
            // none preferred. In both cases the choice reduces to distance alone.
            switch (attacker.PreferredTargetType)
            {
                case AttackPreferences.Closest:
                    return true;
                case AttackPreferences.Melee:
                    return target.AttackType == AttackTypes.Melee;
            }
            return false;
        }
    }
}
