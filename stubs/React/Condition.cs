// Stand-in for the React behaviour-tree package: Condition<T>, the Condition_* nodes' check of a component.
using UnityEngine;

namespace React
{
    /// <summary>
    /// A check of the component of type T, as IfBase&lt;T&gt;: succeeds when ConditionCheck holds, fails
    /// otherwise.
    /// </summary>
    public abstract class Condition<T> : IfBase<T> where T : Component
    {
    }
}
