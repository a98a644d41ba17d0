/*
 * Lets React behaviour trees fire battle triggers and builds skill trigger events from the hero
 * running the tree and its current target. Each call fetches the dispatcher component and points
 * it back at this behaviour before delegating, so the dispatcher's event creation calls back into
 * CreateEvent here.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Assets.Tools;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
	[ReactExpose("Triggers/")]
	public class ReactTrigger : ReactBehaviour, ICancelable
	{
		/// <summary>
		/// React is set on every call, so the dispatcher always builds events through this
		/// behaviour.
		/// </summary>
		private ReactTriggerDispatcher GetTrigger()
		{
			var trigger = gameObject.RequireComponent<ReactTriggerDispatcher>();
			trigger.React = this;
			return trigger;
		}

		public void TriggerSimple(string triggerTag)
		{
			GetTrigger().TriggerSimple(triggerTag);
		}

		public void TriggerStart(string triggerTag)
		{
			GetTrigger().TriggerStart(triggerTag);
		}

		public void TriggerEnd(string triggerTag)
		{
			GetTrigger().TriggerEnd(triggerTag);
		}

		/// <summary>
		/// Throws on a null or empty tag and returns null when the hero's game object can't be
		/// found. A missing target or target object leaves TargetTransform and Target null.
		/// </summary>
		public TriggerEvent CreateEvent(string triggerTag, TriggerTypes triggerType)
		{
			if (string.IsNullOrEmpty(triggerTag))
			{
				throw new ArgumentException("ReactTree firing trigger with an invalid tag: " + name);
			}

			var casterObject = HeroGameObjectManager.Instance.GetHeroGameObject(Hero.InGameId);
			if (casterObject == null)
			{
				return null;
			}

			GameObject targetObject = null;
			if (CurrentTarget != null)
			{
				targetObject = HeroGameObjectManager.Instance.GetHeroGameObject(CurrentTarget.InGameId);
			}

			SkillTriggerEvent triggerEvent = new SkillTriggerEvent(triggerTag, triggerType)
			{
				CasterTransform = casterObject.transform,
				TargetTransform = targetObject != null ? targetObject.transform : null,
				Caster = casterObject.GetComponent<HeroReactEntity>(),
				Target = targetObject != null ? targetObject.GetComponent<HeroReactEntity>() : null
			};

			return triggerEvent;
		}

		/// <summary>
		/// Ends any looping on the dispatcher.
		/// </summary>
		public void Cancel()
		{
			GetTrigger().EndLooping();
		}
	}
}
