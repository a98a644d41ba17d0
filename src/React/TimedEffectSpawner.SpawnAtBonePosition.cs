/*
 * Action node that spawns through TimedEffectSpawner.SpawnAtBonePosition. ExecuteFunction passes
 * the six fields in declaration order, from effectName through requiresLivingTarget, and returns
 * nothing, so the node carries no result of its own.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnAtBonePosition")]
    public class Function_TimedEffectSpawner_SpawnAtBonePosition : Function<TimedEffectSpawner> {

        /// <summary>
        /// label and boneName are also strings and sit next to effectName in the call, so
        /// reordering them there would compile and pass the wrong text.
        /// </summary>
        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        [ReactVar(false)]
        public string effectName;
        [ReactVar(false)]
        public string label;
        [ReactVar(false)]
        public string boneName;
        /// <summary>
        /// Passed as is; a node built with this constructor starts at Vector3.zero.
        /// </summary>
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        [ReactVar(false)]
        public bool stickToBone;
        [ReactVar(false)]
        public bool requiresLivingTarget;

        public Function_TimedEffectSpawner_SpawnAtBonePosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnAtBonePosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnAtBonePosition(effectName, label, boneName, offset, stickToBone, requiresLivingTarget);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnAtBonePosition]");
        }
    }
}
