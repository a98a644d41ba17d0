/*
 * Action node for TimedEffectSpawner.SpawnVFXAtHeroPosition with only two arguments, vfxName and
 * offset. Unlike SpawnAtHeroPosition, it has no label, stick or living-target options, and
 * ExecuteFunction returns nothing.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/SpawnVFXAtHeroPosition")]
    public class Function_TimedEffectSpawner_SpawnVFXAtHeroPosition : Function<TimedEffectSpawner> {

        /// <summary>
        /// Named vfxName instead of effectName, but carries the same EffectReference attribute as
        /// the effectName fields.
        /// </summary>
        [ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
        [ReactVar(false)]
        public string vfxName;
        /// <summary>
        /// Passed second, after vfxName.
        /// </summary>
        [ReactVar(false)]
        public UnityEngine.Vector3 offset;

        public Function_TimedEffectSpawner_SpawnVFXAtHeroPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SpawnVFXAtHeroPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SpawnVFXAtHeroPosition(vfxName, offset);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TimedEffectSpawner.SpawnVFXAtHeroPosition]");
        }
    }
}
