/*
 * Condition node for ColdSnap, whose namespace lacks the Assets.Scripts segment that most imported
 * namespaces here carry; its path also starts with Skills rather than Skill. ConditionCheck calls
 * HasTarget with no arguments and returns its bool unchanged.
 */
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Skills/Stacks/ColdSnap/If/HasTarget")]
    public class If_ColdSnap_HasTarget : IfBase<ColdSnap> {

        public If_ColdSnap_HasTarget() : base() {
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
                    @"[ColdSnap.HasTarget]");
        }
    }
}
