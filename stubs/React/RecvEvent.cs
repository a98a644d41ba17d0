// Stand-in for the React behaviour-tree package: RecvEvent<TComponent, TEvent>, the leaf that waits for an event.
using System.Collections.Generic;
using UnityEngine;

namespace React
{
    /// <summary>
    /// A leaf that, from its first tick, listens for ReactEvents of type TEvent and waits. At each tick it hands
    /// the events received since the last one to DispatchEvent (which calls the component of type TComponent),
    /// in order, and ends with the first Success or Failure it returns. The events after that one stay for its
    /// next run, so a loop over it takes a burst of events one by one; it stops listening and drops them when
    /// its parent resets it or it is disabled.
    /// </summary>
    public abstract class RecvEvent<TComponent, TEvent> : BaseNode
        where TComponent : Component
        where TEvent : ReactEvent
    {
        private readonly Queue<ReactEvent> received = new Queue<ReactEvent>();
        private bool listening;
        private bool ended;
        private TComponent reflectedObject;

        /// <summary>
        /// The name of the method DispatchEvent calls, empty unless the node names it.
        /// </summary>
        public virtual string ReflectedMethodName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The component the node hands its events to, found when the tree is loaded.
        /// </summary>
        public TComponent ReflectedObject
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
            get { return Reactor.GetComponent<TComponent>(); }
        }

        /// <summary>
        /// The reset that follows its own end keeps it listening; any other stops it.
        /// </summary>
        public override void Reset()
        {
            if (ended)
            {
                ended = false;
                return;
            }
            StopListening();
        }

        public override void OnDisable()
        {
            StopListening();
        }

        protected abstract NodeResult DispatchEvent(ReactEvent ev);

        protected override NodeResult ExecuteRunning()
        {
            if (!listening)
            {
                ReactEvent.Connect<TEvent>(Receive);
                listening = true;
            }
            while (received.Count > 0)
            {
                NodeResult result = DispatchEvent(received.Dequeue());
                if (result == NodeResult.Success || result == NodeResult.Failure)
                {
                    ended = true;
                    return result;
                }
            }
            return NodeResult.Waiting;
        }

        private void Receive(ReactEvent ev)
        {
            received.Enqueue(ev);
        }

        private void StopListening()
        {
            ended = false;
            if (listening)
            {
                ReactEvent.Disconnect<TEvent>(Receive);
                listening = false;
            }
            received.Clear();
        }
    }
}
