// Stand-in for the Unity engine: StateMachineBehaviour, a script attached to an animator state. The Animator
// stand-in calls these when one of its states is entered, updated and left.
using UnityEngine.Experimental.Director;

namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
        {
        }
    }
}
