// Stand-in for the React behaviour-tree package: Function<T>, the leaf that calls a method of a component.
using UnityEngine;

namespace React
{
    /// <summary>
    /// A leaf that calls ReflectedMethodName on the component of type T of its Reactor's object
    /// (ExecuteFunction) and succeeds.
    /// </summary>
    public abstract class Function<T> : BaseNode where T : Component
    {
        private T reflectedObject;

        /// <summary>
        /// The name of the method ExecuteFunction calls, empty unless the node names it.
        /// </summary>
        public virtual string ReflectedMethodName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The component the node calls, found when the tree is loaded.
        /// </summary>
        public T ReflectedObject
        {
            get { return FindReflected(ref reflectedObject); }
        }

        /// <summary>
        /// Finds the component as the tree is loaded, so it is in place (and awake) before the first tick.
        /// </summary>
        public override void OnEnable()
        {
            FindReflected(ref reflectedObject);
        }

        internal override Component ReflectedComponent
        {
            get { return Reactor.GetComponent<T>(); }
        }

        protected abstract void ExecuteFunction();

        protected override NodeResult ExecuteRunning()
        {
            ExecuteFunction();
            return NodeResult.Success;
        }
    }
}
