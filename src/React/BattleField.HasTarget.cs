/*
 * Condition node that asks a BattleField whether HasTarget is true and returns the call's bool
 * unchanged. ReflectedMethodName gives the method name as a literal string, and ToString adds a
 * fixed bracketed tag.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Skill/BattleField/If/HasTarget")]
    public class If_BattleField_HasTarget : IfBase<BattleField> {

        public If_BattleField_HasTarget() : base() {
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
                    @"[BattleField.HasTarget]");
        }
    }
}
