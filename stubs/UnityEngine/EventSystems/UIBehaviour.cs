// Stand-in for the Unity engine: UIBehaviour, the base of the UI's components. Its engine messages are
// protected virtual, so the UI classes and the game's subclasses override them.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
