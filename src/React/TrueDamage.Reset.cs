/*
 * Action node that calls TrueDamage.Reset with no arguments. It has the same shape as the
 * TimedEffectSpawner Reset node but targets a different type, so each Reset node reaches only its
 * own target type.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Damaging/TrueDamage/Function/Reset")]
    public class Function_TrueDamage_Reset : Function<TrueDamage> {

        public Function_TrueDamage_Reset() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "Reset";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.Reset();
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[TrueDamage.Reset]");
        }
    }
}
