// Stand-in for the React behaviour-tree package: JumpPoint, a named place in a tree.
using System;

namespace React
{
    /// <summary>
    /// Runs its children as a sequence; when the tree is loaded it registers itself under its name with its
    /// Reactor (Reactor.AddJumpPoint), where Reactor.GetJumpPoint finds it.
    /// </summary>
    [Serializable]
    public class JumpPoint : BranchNode
    {
        public string name;

        public override void OnEnable()
        {
            Reactor.AddJumpPoint(this);
        }
    }
}
