/*
 * Action node that calls TimedEffectSpawner.Reset with no arguments. As a Function node it
 * implements ExecuteFunction, which returns nothing, instead of a bool ConditionCheck. It stores
 * no fields, so every run makes the identical call.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/TimedEffectSpawner/Function/Reset")]
    public class Function_TimedEffectSpawner_Reset : Function<TimedEffectSpawner> {

        public Function_TimedEffectSpawner_Reset() : base() {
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
                    @"[TimedEffectSpawner.Reset]");
        }
    }
}
