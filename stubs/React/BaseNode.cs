// Stand-in for the React behaviour-tree package: BaseNode, the base of every node of a tree.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace React
{
    /// <summary>
    /// A node of a behaviour tree. Its parent ticks it with Execute, which runs ExecuteRunning once: Success or
    /// Failure ends the node's run and resets it, so the next Execute starts it afresh; Continue and Waiting
    /// keep it running, to go on at the next tick. A plain BaseNode does nothing and succeeds.
    /// </summary>
    [Serializable]
    public class BaseNode
    {
        /// <summary>
        /// The Reactor running the tree the node belongs to; Root.LocalReactor sets it on every node.
        /// </summary>
        public Reactor Reactor { get; internal set; }

        /// <summary>
        /// The node's children, none for a leaf.
        /// </summary>
        internal virtual IEnumerable<BaseNode> Children
        {
            get { return new BaseNode[0]; }
        }

        /// <summary>
        /// The component on the Reactor's object that a node bound to a component calls; null for other nodes.
        /// </summary>
        internal virtual Component ReflectedComponent
        {
            get { return null; }
        }

        /// <summary>
        /// Ticks the node once and returns its result; a finished node is reset.
        /// </summary>
        public NodeResult Execute()
        {
            NodeResult result = ExecuteRunning();
            if (result == NodeResult.Success || result == NodeResult.Failure)
            {
                Reset();
            }
            return result;
        }

        /// <summary>
        /// Called by the Reactor on every node of the tree it loads.
        /// </summary>
        public virtual void OnEnable()
        {
        }

        /// <summary>
        /// Called by the Reactor on every node of its tree when the Reactor is disabled.
        /// </summary>
        public virtual void OnDisable()
        {
        }

        /// <summary>
        /// Returns the node to its state before its first tick.
        /// </summary>
        public virtual void Reset()
        {
        }

        public override string ToString()
        {
            return GetType().Name;
        }

        /// <summary>
        /// One tick of the node's own work.
        /// </summary>
        protected virtual NodeResult ExecuteRunning()
        {
            return NodeResult.Success;
        }

        /// <summary>
        /// The component of type T a node calls, kept in found once looked up: the one on the Reactor's object,
        /// else the one Reactor.RequireComponent gives (a singleton's shared one, or a new one).
        /// </summary>
        internal T FindReflected<T>(ref T found) where T : Component
        {
            if (found == null)
            {
                found = Reactor.GetComponent<T>();
                if (found == null)
                {
                    found = Reactor.RequireComponent<T>();
                }
            }
            return found;
        }
    }
}
