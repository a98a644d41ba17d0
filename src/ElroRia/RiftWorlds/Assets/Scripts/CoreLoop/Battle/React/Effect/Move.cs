/*
 * Provides React behaviour-tree coroutines that move this object in a straight line toward a
 * target. Each yields Continue every frame until the object is within a stop radius, then Success,
 * or Failure when there is no target. Both coroutines write the shared targetPosition and
 * targetRadius fields that HasTargetReached reads, so only one should drive a given component at a
 * time.
 */
using System.Collections.Generic;

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    [global::React.ReactExpose("Effect/", false, "")]
    public class Move : ReactBehaviour {
        private Vector3 targetPosition;
        private float targetRadius;

        public System.Collections.Generic.IEnumerator<global::React.NodeResult> MoveToTarget() {
            if (reactData.Target != null) {
                // The stop radius is the target's configured NavMeshAgent radius plus this hero's
                // own radius. For example, 0.5 + 0.3 stops the object 0.8 units from the target.
                targetRadius = ServiceRegistry.Get<HeroConfigurationService>()
                                .GetHeroConfiguration(CurrentTarget.ConfigurationId).Balancing.NavMeshAgentRadius;
                targetRadius += this.Hero.AgentRadius;

                targetPosition = CurrentTarget.Position.ToVector3();
                while (!HasTargetReached()) {
                    // The target position is read again every frame, so this coroutine chases a
                    // moving target, while MoveToTargetsPosition keeps the position it saw first.
                    targetPosition = CurrentTarget.Position.ToVector3();
                    MoveTowards(targetPosition);
                    yield return global::React.NodeResult.Continue;
                }

                yield return global::React.NodeResult.Success;
            } else {
                yield return global::React.NodeResult.Failure;
            }
        }

        public System.Collections.Generic.IEnumerator<global::React.NodeResult> MoveToTargetsPosition() {
            if (HasTarget()) {
                targetPosition = CurrentTarget.Position.ToVector3();
                // Only this hero's radius counts here, so it stops closer to the point than
                // MoveToTarget would stop from a hero.
                targetRadius = this.Hero.AgentRadius;

                while (!HasTargetReached()) {
                    MoveTowards(targetPosition);
                    yield return global::React.NodeResult.Continue;
                }

                yield return global::React.NodeResult.Success;
            } else {
                yield return global::React.NodeResult.Failure;
            }
        }

        public bool HasTargetReached() {
            return Vector3.Distance(transform.position, targetPosition) <= targetRadius;
        }

        private void MoveTowards(Vector3 targetPosition) {
            transform.position =
                Vector3.MoveTowards(transform.position, targetPosition, 10f * Time.deltaTime);
            transform.LookAt(targetPosition);
        }
    }
}
