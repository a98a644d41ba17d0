/*
 * Keeps a list of Action callbacks per event type for one HeroAnimationStates value, and calls a
 * list when Dispatch is given its event type.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs
{
	public class AnimationStateEventListener
	{
		
		
		/// <summary>
		/// Keyed by the event type's int value; a list is created on first access and remains even
		/// after it is emptied.
		/// </summary>
		private Dictionary<int, List<Action>> eventInvocationLists;
		
		public readonly HeroAnimationStates State;
		
		
		public AnimationStateEventListener(HeroAnimationStates state)
		{
			this.State = state;
			this.eventInvocationLists = new Dictionary<int, List<Action>>();
		}
		
		public void RegisterListener(AnimatorEventTypes eventType, Action listener)
		{
			GetEventInvocationList(eventType).Add(listener);
		}
		
		public void UnregisterListener(AnimatorEventTypes eventType, Action listener)
		{
			// List.Remove drops only the first matching delegate, so a listener registered twice
			// must be unregistered twice.
			GetEventInvocationList(eventType).Remove(listener);
		}

		public void ClearListeners()
		{
			eventInvocationLists.Clear();
		}
		
		public void Dispatch(AnimatorEventTypes eventType)
		{
			var listenerList = GetEventInvocationList(eventType);
			// Count is read on each pass, so a listener added to this event during dispatch also
			// runs in the same pass.
			for (var i = 0; i < listenerList.Count; i++)
			{
				var action = listenerList[i];
				action();
			}
		}
		
		
		/// <summary>
		/// Dispatch and UnregisterListener also create an empty entry for an event type that was
		/// never registered.
		/// </summary>
		private List<Action> GetEventInvocationList(AnimatorEventTypes eventType)
		{
			var key = (int) eventType;

			List<Action> actionInvocationList;
			if (!eventInvocationLists.TryGetValue(key, out actionInvocationList))
			{
				actionInvocationList = new List<Action>();
				eventInvocationLists.Add(key, actionInvocationList);
			}
			return actionInvocationList;
		}
	}
}
