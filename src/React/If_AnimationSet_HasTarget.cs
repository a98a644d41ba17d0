/*
 * Wraps AnimationSet.HasTarget as a condition node: no fields are stored, ConditionCheck forwards
 * the call and returns its bool, and ReflectedMethodName and ToString supply the name as a literal
 * and a fixed bracketed tag.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/AnimationSet/If/HasTarget")]
    public class If_AnimationSet_HasTarget : IfBase<AnimationSet> {

        public If_AnimationSet_HasTarget() : base() {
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
                    @"[AnimationSet.HasTarget]");
        }
    }
}
