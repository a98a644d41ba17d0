/*
 * Turns AnimatorEventListener.IsInState into a condition node whose answer is that method's bool
 * for the configured state field. ReflectedMethodName holds the method name as text, and ToString
 * appends a fixed type-and-method tag.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Animation/AnimatorEventListener/If/IsInState")]
    public class If_AnimatorEventListener_IsInState : IfBase<AnimatorEventListener> {

        /// <summary>
        /// Read each time ConditionCheck runs, so a change made between checks affects the next
        /// result.
        /// </summary>
        [ReactVar(false)]
        public ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers.HeroAnimationStates state;

        public If_AnimatorEventListener_IsInState() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "IsInState";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.IsInState(state);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[AnimatorEventListener.IsInState]");
        }
    }
}
