// Stand-in for the React behaviour-tree package: Root, the top node of a tree a Reactor runs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace React
{
    /// <summary>
    /// The top of a tree: it runs its children as a sequence, one tick per Execute, and starts them over at the
    /// tick after they finish, so the tree runs for as long as its Reactor ticks it.
    /// </summary>
    [Serializable]
    public class Root : BranchNode
    {
        private Reactor localReactor;

        /// <summary>
        /// The Reactor running this tree; setting it gives every node of the tree its Reactor.
        /// </summary>
        public Reactor LocalReactor
        {
            get { return localReactor; }
            set
            {
                localReactor = value;
                Reactor = value;
                foreach (BaseNode node in AllDescendants())
                {
                    node.Reactor = value;
                }
            }
        }

        public override string IconName
        {
            get { return "root"; }
        }

        /// <summary>
        /// Every node below the root, depth first, parents before their children.
        /// </summary>
        public IEnumerable<BaseNode> AllDescendants()
        {
            List<BaseNode> nodes = new List<BaseNode>();
            Collect(this, nodes);
            return nodes;
        }

        /// <summary>
        /// The components of type T on the Reactor's object that the tree's nodes call, each once.
        /// </summary>
        public List<T> GetComponentsByReflectedType<T>()
        {
            List<T> found = new List<T>();
            foreach (BaseNode node in AllDescendants())
            {
                Component component = node.ReflectedComponent;
                if (component is T && !found.Contains((T)(object)component))
                {
                    found.Add((T)(object)component);
                }
            }
            return found;
        }

        private static void Collect(BaseNode node, List<BaseNode> nodes)
        {
            foreach (BaseNode child in node.Children)
            {
                nodes.Add(child);
                Collect(child, nodes);
            }
        }
    }
}
