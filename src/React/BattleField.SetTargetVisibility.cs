/*
 * Places BattleField.SetTargetVisibility under the If category, so it is evaluated as a condition.
 * Each ConditionCheck calls it with the isVisible field and uses its bool return as the result, so
 * the call happens every time the condition is evaluated.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Skill/BattleField/If/SetTargetVisibility")]
    public class If_BattleField_SetTargetVisibility : IfBase<BattleField> {

        [ReactVar(false)]
        public bool isVisible;

        public If_BattleField_SetTargetVisibility() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SetTargetVisibility";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.SetTargetVisibility(isVisible);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[BattleField.SetTargetVisibility]");
        }
    }
}
