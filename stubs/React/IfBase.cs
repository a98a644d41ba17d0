// Stand-in for the React behaviour-tree package: IfBase and IfBase<T>, the leaves that check a condition.
using UnityEngine;

namespace React
{
    /// <summary>
    /// A leaf that succeeds when ConditionCheck holds and fails otherwise.
    /// </summary>
    public abstract class IfBase : BaseNode
    {
        protected abstract bool ConditionCheck();

        protected override NodeResult ExecuteRunning()
        {
            return ConditionCheck() ? NodeResult.Success : NodeResult.Failure;
        }
    }

    /// <summary>
    /// A check whose ConditionCheck asks ReflectedMethodName of the component of type T of its Reactor's
    /// object.
    /// </summary>
    public abstract class IfBase<T> : IfBase where T : Component
    {
        private T reflectedObject;

        /// <summary>
        /// The name of the method ConditionCheck calls, empty unless the node names it.
        /// </summary>
        public virtual string ReflectedMethodName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The component the node asks, found when the tree is loaded.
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
    }
}
