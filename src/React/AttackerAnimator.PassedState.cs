/*
 * Makes AttackerAnimator.PassedState usable as a condition node: the state field set on the node
 * is handed to PassedState on every ConditionCheck, and the bool it returns is the node's result.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/AttackerAnimator/If/PassedState")]
    public class If_AttackerAnimator_PassedState : IfBase<AttackerAnimator> {

        /// <summary>
        /// Its type is AttackAnimationStates from the Skill namespace, not the HeroAnimationStates
        /// used by the IsInState node.
        /// </summary>
        [ReactVar(false)]
        public ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.AttackAnimationStates state;

        public If_AttackerAnimator_PassedState() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "PassedState";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.PassedState(state);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[AttackerAnimator.PassedState]");
        }
    }
}
