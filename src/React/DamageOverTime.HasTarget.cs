/*
 * Condition node that calls DamageOverTime.HasTarget with no arguments and returns its bool. A
 * sibling node tests HasTargetComponent on the same type; the two are separate calls with separate
 * results.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Damaging/DamageOverTime/If/HasTarget")]
    public class If_DamageOverTime_HasTarget : IfBase<DamageOverTime> {

        public If_DamageOverTime_HasTarget() : base() {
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
                    @"[DamageOverTime.HasTarget]");
        }
    }
}
