/*
 * Wraps a no-argument HasTarget call on an AnimatorEventListener as a condition node:
 * ConditionCheck returns that call's bool unchanged, ReflectedMethodName gives the method name as
 * a string, and ToString adds the type and method to the base description.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/AnimatorEventListener/If/HasTarget")]
    public class If_AnimatorEventListener_HasTarget : IfBase<AnimatorEventListener> {

        public If_AnimatorEventListener_HasTarget() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "HasTarget";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.HasTarget();
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[AnimatorEventListener.HasTarget]");
        }
    }
}
