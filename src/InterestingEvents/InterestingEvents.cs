/*
 * Lets any object post timestamped events into one static priority queue shared by every emitter.
 * Events compare by time, and the first emitter to wake creates the queue.
 */
using System;
using React;
using React.Collections;
using UnityEngine;

namespace InterestingEvents
{
    public class InterestingEvent : IComparable<InterestingEvent>
    {
        public InterestingEventType type;
        public Transform transform;
        public float time;

        public int CompareTo(InterestingEvent other)
        {
            return time.CompareTo(other.time);
        }
    }

    [ReactExpose]
    public class InterestingEventEmitter : MonoBehaviour
    {
        public static PriorityQueue<InterestingEvent> EventQueue
        {
            get;
            private set;
        }

        void Awake()
        {
            if (EventQueue == null)
                EventQueue = new PriorityQueue<InterestingEvent>();
        }

        public void Emit(InterestingEventType type, float timeOffset)
        {
            // The stored time is absolute game time: an offset of 2 at Time.time 10 records 12.
            EventQueue.Push(new InterestingEvent { type = type, transform = transform, time = Time.time + timeOffset });
        }
    }
}
