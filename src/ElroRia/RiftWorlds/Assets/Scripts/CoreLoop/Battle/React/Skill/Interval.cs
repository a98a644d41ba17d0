/*
 * Counts seconds since the last reset by adding each frame's delta time, and reports ready once
 * the count reaches the configured interval.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Skill/Interval/", false, "")]
    public class Interval: ReactBehaviour, IBalancingUser, IBalancingUser<IntervalBalancing>
    {
        private IntervalBalancing intervalBalancing;

        private float currentInterval;

        IntervalBalancing IBalancingUser<IntervalBalancing>.Balancing
        {
            set { this.intervalBalancing = value; }
        }

        public void ResetInterval()
        {
            this.currentInterval = 0;
        }

        public bool IsReady()
        {
            // The check is inclusive: with an interval of 2, a count of exactly 2 is ready.
            // Counting continues past that point until ResetInterval is called.
            return this.currentInterval >= this.intervalBalancing.Interval;
        }

        private void Update()
        {
            this.currentInterval += Time.deltaTime;
        }
    }
}
