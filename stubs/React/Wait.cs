// Stand-in for the React behaviour-tree package: Wait, a pause in game time.
using System;
using UnityEngine;

namespace React
{
    /// <summary>
    /// Waits from its first tick until seconds of game time (Time.time) have passed, then succeeds.
    /// </summary>
    [Serializable]
    public class Wait : BaseNode
    {
        public float seconds;

        private bool started;
        private float startTime;

        public override void Reset()
        {
            started = false;
        }

        protected override NodeResult ExecuteRunning()
        {
            if (!started)
            {
                started = true;
                startTime = Time.time;
            }
            return Time.time - startTime >= seconds ? NodeResult.Success : NodeResult.Waiting;
        }
    }
}
