/*
 * Tracks a bounded stack count for a skill, with bounds and starting value taken from a
 * StackBalancing that must be assigned through the explicit IBalancingUser interface before any
 * member that reads it runs. Increment and Decrement stop at the bounds, Empty and Fill jump to
 * them, and each of these sends a StackUpdatedEvent naming this stack and its hero when it changes
 * the count. ResetStacks sets the starting value without sending one. The public OnStackChanged
 * overload lets a React node react to that event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks
{
    [ReactExpose("Skills/Stacks/", false, "")]
    public class Stack : ReactBehaviour,
        IBalancingUser,
        IBalancingUser<StackBalancing>
    {
        public int CurrentStacks
        {
            get { return currentStacks; }
        }

        public int MaximalStacks
        {
            get { return stackBalancing.MaxStacks; }
        }

        StackBalancing IBalancingUser<StackBalancing>.Balancing
        {
            set { stackBalancing = value; }
        }

        public void ResetStacks()
        {
            currentStacks = stackBalancing.StartingStacks;
        }
        
        public void DecrementStack()
        {
            // At zero this is a no-op and no event is sent.
            if (currentStacks <= 0)
            {
                return;
            }

            currentStacks--;

            OnStackChanged();
        }

        public void IncrementStack()
        {
            // Example: with MaxStacks 3 and currentStacks 3, nothing changes and no event fires.
            if (currentStacks >= stackBalancing.MaxStacks)
            {
                return;
            }

            currentStacks++;

            OnStackChanged();
        }

        public void EmptyStack()
        {
            // Sends the event even when the count was already zero.
            currentStacks = 0;

            OnStackChanged();
        }

        public void FillStack()
        {
            currentStacks = stackBalancing.MaxStacks;

            OnStackChanged();
        }

        private void OnStackChanged()
        {
            ReactEvent.Send(new StackUpdatedEvent
            {
                Stack = this,
                Hero = reactData.Hero
            });
        }

        public virtual NodeResult OnStackChanged(StackUpdatedEvent ev)
        {
            if (ev.Stack != this)
            {
                return NodeResult.Continue;
            }

            return NodeResult.Success;
        }

        public int StartingStacks
        {
            get { return stackBalancing.StartingStacks; }
        }

        protected int currentStacks;
        protected StackBalancing stackBalancing;
    }
}
