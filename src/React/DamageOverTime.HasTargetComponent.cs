/*
 * Exposes DamageOverTime.HasTargetComponent as a condition: ConditionCheck makes the no-argument
 * call on ReflectedObject and returns its bool, ReflectedMethodName yields the name as a literal,
 * and ToString adds a fixed bracketed tag after the base text.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Damaging/DamageOverTime/If/HasTargetComponent")]
    public class If_DamageOverTime_HasTargetComponent : IfBase<DamageOverTime> {

        public If_DamageOverTime_HasTargetComponent() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "HasTargetComponent";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.HasTargetComponent();
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[DamageOverTime.HasTargetComponent]");
        }
    }
}
