/*
 * Action node for TimedEffectSpawner.SpawnAtTargetBonePosition, the widest call here at seven
 * arguments: three strings, the offset and three bools. ExecuteFunction passes them in field order
 * and returns nothing.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnAtTargetBonePosition")]
    public class Function_TimedEffectSpawner_SpawnAtTargetBonePosition : Function<TimedEffectSpawner> {

        [ReactVar(false)]
        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        public string effectName;
        /// <summary>
        /// label and boneName are both strings between effectName and offset, so their order in the
        /// call must match the method's parameters.
        /// </summary>
        [ReactVar(false)]
        public string label;
        [ReactVar(false)]
        public string boneName;
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        /// <summary>
        /// stickToBone, useRelativeRotation and requiresLivingTarget are three bools in a row in
        /// the call; any swap among them compiles without warning.
        /// </summary>
        [ReactVar(false)]
        public bool stickToBone;
        [ReactVar(false)]
        public bool useRelativeRotation;
        [ReactVar(false)]
        public bool requiresLivingTarget;

        public Function_TimedEffectSpawner_SpawnAtTargetBonePosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnAtTargetBonePosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnAtTargetBonePosition(effectName, label, boneName, offset, stickToBone, useRelativeRotation, requiresLivingTarget);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnAtTargetBonePosition]");
        }
    }
}
