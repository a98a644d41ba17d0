/*
 * Action node for TimedEffectSpawner.SpawnVFXAtTargetPosition: ExecuteFunction passes vfxName,
 * offset and useRelativeRotation in that order and returns nothing. It adds only the rotation flag
 * to the hero VFX node's two arguments.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnVFXAtTargetPosition")]
    public class Function_TimedEffectSpawner_SpawnVFXAtTargetPosition : Function<TimedEffectSpawner> {

        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        [ReactVar(false)]
        public string vfxName;
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;
        /// <summary>
        /// A node built with this constructor starts false, and that value is passed until the
        /// field is set.
        /// </summary>
        [ReactVar(false)]
        public bool useRelativeRotation;

        public Function_TimedEffectSpawner_SpawnVFXAtTargetPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnVFXAtTargetPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnVFXAtTargetPosition(vfxName, offset, useRelativeRotation);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnVFXAtTargetPosition]");
        }
    }
}
