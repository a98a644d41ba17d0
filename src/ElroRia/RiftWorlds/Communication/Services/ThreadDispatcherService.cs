/*
 * Any thread enqueues actions under a lock on the queue. The constructor creates a scene object
 * whose Runner calls RunPending from Update every frame, which drains the queue on the engine's
 * thread. RunPending takes one action at a time under the lock and calls it outside the lock. An
 * action can therefore dispatch more work without deadlocking, and that work runs in the same
 * drain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Communication.Services
{
    /// <summary>
    /// Queues work from other threads and runs it on the frame loop's thread, once a frame.
    /// </summary>
    public class ThreadDispatcherService
    {
        private readonly Queue<Action> pending = new Queue<Action>();

        public ThreadDispatcherService()
        {
            GameObject runner = new GameObject("ThreadDispatcher");
            // Kept across scene loads, so queued work still runs after a scene change.
            UnityEngine.Object.DontDestroyOnLoad(runner);
            runner.AddComponent<Runner>().Service = this;
        }

        public void DispatchOnMainThread(Action action)
        {
            lock (pending)
            {
                pending.Enqueue(action);
            }
        }

        private void RunPending()
        {
            while (true)
            {
                Action action;
                lock (pending)
                {
                    if (pending.Count == 0)
                    {
                        return;
                    }
                    action = pending.Dequeue();
                }
                // If an action throws, the exception leaves Update, and the remaining actions wait
                // for the next frame.
                action();
            }
        }

        private class Runner : MonoBehaviour
        {
            public ThreadDispatcherService Service;

            private void Update()
            {
                Service.RunPending();
            }
        }
    }
}
