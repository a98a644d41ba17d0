/*
 * Condition node for Animate from React.Animation, unlike the other animation nodes, whose target
 * types come from the Battle Skill namespace. ConditionCheck returns Animate.HasTarget's bool as
 * is.
 */
using React.Animation;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/Animate/If/HasTarget")]
    public class If_Animate_HasTarget : IfBase<Animate> {

        public If_Animate_HasTarget() : base() {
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
                    @"[Animate.HasTarget]");
        }
    }
}
