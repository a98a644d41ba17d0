/*
 * Exposes AttackBlocker.HasTarget as a condition node: ConditionCheck forwards the call with no
 * arguments and returns its bool as is, while ReflectedMethodName and ToString only supply the
 * method's name and a fixed tag.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Passive/AttackBlocker/If/HasTarget")]
    public class If_AttackBlocker_HasTarget : IfBase<AttackBlocker> {

        public If_AttackBlocker_HasTarget() : base() {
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
                    @"[AttackBlocker.HasTarget]");
        }
    }
}
