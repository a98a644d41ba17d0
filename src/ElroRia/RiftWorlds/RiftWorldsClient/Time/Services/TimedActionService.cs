using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Time.Services
{
    /// <summary>
    /// Runs timed actions from the frame loop: each frame, every action whose time has come runs
    /// once, in the order the actions were added. A one-time action is dropped before it runs; a
    /// recurrent one is moved on by its interval, so it can remove itself while running.
    /// </summary>
    public class TimedActionService
    {
        private readonly List<GameTimedAction> actions = new List<GameTimedAction>();

        public TimedActionService()
        {
            GameObject runner = new GameObject("TimedActionService");
            Object.DontDestroyOnLoad(runner);
            runner.AddComponent<Runner>().Service = this;
        }

        /// <summary>
        /// Seconds of unscaled time since the game started.
        /// </summary>
        public float UnscaledTime
        {
            get { return UnityEngine.Time.unscaledTime; }
        }

        public void Add(GameTimedAction timedAction)
        {
            timedAction.DueTime = Now(timedAction) + timedAction.Delay;
            if (!actions.Contains(timedAction))
            {
                actions.Add(timedAction);
            }
        }

        public void Remove(GameTimedAction timedAction)
        {
            actions.Remove(timedAction);
        }

        private static float Now(GameTimedAction timedAction)
        {
            return timedAction.Scaled ? UnityEngine.Time.time : UnityEngine.Time.unscaledTime;
        }

        private void RunDueActions()
        {
            foreach (GameTimedAction timedAction in actions.ToArray())
            {
                // Skips actions removed by an earlier action of this frame.
                if (!actions.Contains(timedAction) || Now(timedAction) < timedAction.DueTime)
                {
                    continue;
                }

                RecurrentGameTimedAction recurrent = timedAction as RecurrentGameTimedAction;
                if (recurrent != null)
                {
                    recurrent.DueTime += Mathf.Max(recurrent.Interval, 0f);
                }
                else
                {
                    actions.Remove(timedAction);
                }

                try
                {
                    if (timedAction.Action != null)
                    {
                        timedAction.Action();
                    }
                }
                catch (System.Exception exception)
                {
                    Log.Error(LogCategory.CORE, "A timed action failed: " + exception);
                }
            }
        }

        private class Runner : MonoBehaviour
        {
            public TimedActionService Service;

            private void Update()
            {
                Service.RunDueActions();
            }
        }
    }
}
