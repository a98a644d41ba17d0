/*
 * Action node for TimedEffectSpawner.SpawnAtTargetPosition, which ExecuteFunction calls with
 * effectName, label, offset, stickToTarget, useRelativeRotation and requiresLivingTarget in that
 * order. It matches the target-bone node without boneName, with stickToTarget in the place of
 * stickToBone.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnAtTargetPosition")]
    public class Function_TimedEffectSpawner_SpawnAtTargetPosition : Function<TimedEffectSpawner> {

        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        [ReactVar(false)]
        public string effectName;
        /// <summary>
        /// Second string argument, after effectName.
        /// </summary>
        [ReactVar(false)]
        public string label;
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        /// <summary>
        /// Three bools in a row follow offset in the call, so the compiler does not check their
        /// order there.
        /// </summary>
        [ReactVar(false)]
        public bool stickToTarget;
        [ReactVar(false)]
        public bool useRelativeRotation;
        [ReactVar(false)]
        public bool requiresLivingTarget;

        public Function_TimedEffectSpawner_SpawnAtTargetPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnAtTargetPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnAtTargetPosition(effectName, label, offset, stickToTarget, useRelativeRotation, requiresLivingTarget);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnAtTargetPosition]");
        }
    }
}
