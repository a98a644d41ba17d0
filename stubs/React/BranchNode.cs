// Stand-in for the React behaviour-tree package: BranchNode, the base of the nodes that have children.
using System;
using System.Collections.Generic;

namespace React
{
    /// <summary>
    /// A node with children, which by default it runs in order as a sequence: each tick it goes on from the
    /// active child, moving to the next one in the same tick while they succeed; it fails when one fails and
    /// succeeds after the last.
    /// </summary>
    [Serializable]
    public abstract class BranchNode : BaseNode
    {
        public List<BaseNode> children = new List<BaseNode>();

        /// <summary>
        /// The index of the active child.
        /// </summary>
        protected int currentIndex;

        /// <summary>
        /// The name of the icon the tree editor shows for the node.
        /// </summary>
        public virtual string IconName
        {
            get { return "branch"; }
        }

        /// <summary>
        /// The child at currentIndex, null past the last.
        /// </summary>
        protected BaseNode ActiveChild
        {
            get { return currentIndex < children.Count ? children[currentIndex] : null; }
        }

        internal override IEnumerable<BaseNode> Children
        {
            get { return children; }
        }

        /// <summary>
        /// Moves to the next child; false when there is none.
        /// </summary>
        protected bool NextChild()
        {
            currentIndex++;
            return currentIndex < children.Count;
        }

        /// <summary>
        /// Ticks the child once and returns its result.
        /// </summary>
        protected NodeResult GetResultFromChild(BaseNode child)
        {
            return child.Execute();
        }

        /// <summary>
        /// Goes back to the first child and resets every child.
        /// </summary>
        public override void Reset()
        {
            currentIndex = 0;
            foreach (BaseNode child in children)
            {
                child.Reset();
            }
        }

        protected override NodeResult ExecuteRunning()
        {
            while (ActiveChild != null)
            {
                NodeResult result = GetResultFromChild(ActiveChild);
                if (result != NodeResult.Success)
                {
                    return result;
                }
                NextChild();
            }
            return NodeResult.Success;
        }
    }
}
