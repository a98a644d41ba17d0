// Stand-in for the React behaviour-tree package: ActionBase<T>, the leaf that runs a coroutine method of a component.
using System.Collections.Generic;
using UnityEngine;

namespace React
{
    /// <summary>
    /// A leaf that runs a method of the component of type T of its Reactor's object that yields node results
    /// (ExecuteAction): each tick it steps the method once and returns what it yielded, Success when it ends
    /// without a result. A reset drops the run, so the next tick starts the method afresh.
    /// </summary>
    public abstract class ActionBase<T> : BaseNode where T : Component
    {
        private T reflectedObject;
        private IEnumerator<NodeResult> running;

        /// <summary>
        /// The name of the method ExecuteAction calls, empty unless the node names it.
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

        internal override Component ReflectedComponent
        {
            get { return Reactor.GetComponent<T>(); }
        }

        /// <summary>
        /// Finds the component as the tree is loaded, so it is in place (and awake) before the first tick.
        /// </summary>
        public override void OnEnable()
        {
            FindReflected(ref reflectedObject);
        }

        public override void Reset()
        {
            running = null;
        }

        /// <summary>
        /// Starts the component's method.
        /// </summary>
        protected abstract IEnumerator<NodeResult> ExecuteAction();

        protected override NodeResult ExecuteRunning()
        {
            if (running == null)
            {
                running = ExecuteAction();
            }
            return running.MoveNext() ? running.Current : NodeResult.Success;
        }
    }
}
