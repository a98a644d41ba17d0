// Stand-in for the Unity engine: UnityEngine.Experimental.Director.AnimatorControllerPlayable, the playable
// handed to StateMachineBehaviour callbacks. Nothing here plays, so it carries nothing.
namespace UnityEngine.Experimental.Director
{
    public struct AnimatorControllerPlayable
    {
    }
}
