/*
 * Condition node over AreaEffectSpawner, from the Battle Effect namespace, that returns
 * HasTarget's bool and passes no arguments. It stores no fields, so nothing set on the node
 * affects the result.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Effect/AreaEffectSpawner/If/HasTarget")]
    public class If_AreaEffectSpawner_HasTarget : IfBase<AreaEffectSpawner> {

        public If_AreaEffectSpawner_HasTarget() : base() {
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
                    @"[AreaEffectSpawner.HasTarget]");
        }
    }
}
