/*
 * Action node for TimedEffectSpawner.SpawnAtTransformPosition: ExecuteFunction passes effectName,
 * label, offset, stickToTransform and requiresLivingTarget, in that order, and returns nothing.
 * Unlike the two target-position nodes, it has no useRelativeRotation.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnAtTransformPosition")]
    public class Function_TimedEffectSpawner_SpawnAtTransformPosition : Function<TimedEffectSpawner> {

        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        [ReactVar(false)]
        public string effectName;
        [ReactVar(false)]
        public string label;
        /// <summary>
        /// Defaults to Vector3.zero when the node comes from this constructor, which assigns no
        /// fields.
        /// </summary>
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        /// <summary>
        /// Sits just before requiresLivingTarget in the call; both are bools, so a swap would
        /// compile.
        /// </summary>
        [ReactVar(false)]
        public bool stickToTransform;
        [ReactVar(false)]
        public bool requiresLivingTarget;

        public Function_TimedEffectSpawner_SpawnAtTransformPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnAtTransformPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnAtTransformPosition(effectName, label, offset, stickToTransform, requiresLivingTarget);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnAtTransformPosition]");
        }
    }
}
