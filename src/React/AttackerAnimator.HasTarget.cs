/*
 * Condition node over AttackerAnimator.HasTarget: ConditionCheck calls the method on
 * ReflectedObject with no arguments and passes its bool straight back. ReflectedMethodName returns
 * the same name as a literal, which a rename of the method would not update.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/AttackerAnimator/If/HasTarget")]
    public class If_AttackerAnimator_HasTarget : IfBase<AttackerAnimator> {

        public If_AttackerAnimator_HasTarget() : base() {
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
                    @"[AttackerAnimator.HasTarget]");
        }
    }
}
