// Stand-in for the React behaviour-tree package: ReactStack, a Reactor's stack of values.
using System.Collections.Generic;

namespace React
{
    /// <summary>
    /// A stack of values the nodes of one Reactor share.
    /// </summary>
    public class ReactStack : Stack<object>
    {
    }
}
