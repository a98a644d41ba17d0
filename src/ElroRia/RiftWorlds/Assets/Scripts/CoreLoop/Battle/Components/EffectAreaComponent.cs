/*
 * Models a circular effect area that, once initialised, recomputes which targets lie inside its
 * circle on every update and sends events when targets enter or leave it. It also sends a tick
 * event to every current target each time its pause countdown runs out. The overload that takes a
 * lifetime makes the area expire: it then sends leave events to the targets still inside and
 * destroys itself. The other overload keeps the area alive until something else removes it. Reset
 * only empties the target list and restarts the countdown.
 */
#region

using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.GeneralUtilities.ModifiableValues;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using React;
using UnityEngine;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class EffectAreaComponent : BaseBattleComponent
	{
		private float radius;
		private float interval;
		private RVector3 position;
		private bool affectsAllies;
		private bool affectsEnemies;
		/// <summary>
		/// Countdown to the next tick; starting at 0 makes the first update fire a tick at once.
		/// </summary>
		private float remainigPause = 0;

		private int areaId;

		public List<ITarget> CurrentTargets = new List<ITarget>();

		public float LifeTime
		{
			get;
			private set;
		}

		public bool HasUnlimitedLifeTime { get; private set; }
		
		/// <summary>
		/// Sets the limit after the other overload, which forces HasUnlimitedLifeTime to true, so
		/// this order must stay.
		/// </summary>
		public void Init(int areaId, Vector3 position, float radius, float interval,  float lifeTime, bool affectsAllies, bool affectsEnemies)
		{
			Init(areaId, position, radius, interval, affectsAllies, affectsEnemies);
			HasUnlimitedLifeTime = false;
			LifeTime = lifeTime;
		}

		public void Init(int areaId, Vector3 position, float radius, float interval, bool affectsAllies, bool affectsEnemies)
		{
			HasUnlimitedLifeTime = true;
			this.areaId = areaId;
			this.radius = radius;
			this.position = position.ToRVector3();
			this.interval = interval;
			this.affectsAllies = affectsAllies;
			this.affectsEnemies = affectsEnemies;
			this.remainigPause = 0;
			// Targets already inside at creation get their enter events here, before the first
			// update.
			UpdateTargets();
		}

		/// <summary>
		/// Clears targets without sending leave events.
		/// </summary>
		public override void Reset()
		{
			CurrentTargets.Clear();
			remainigPause = 0f;
		}

		protected override void DeltaUpdate(float deltaTime)
		{
			// LifeTime is still decremented when unlimited, but the value is then ignored.
			if (HasUnlimitedLifeTime || LifeTime > 0)
			{
				LifeTime = LifeTime - deltaTime;
				UpdateTargets();

				// Ticking and counting down happen on separate frames. With interval 1 and
				// deltaTime 0.25, ticks come on frames 1 and 6, so the period is interval plus one
				// frame.
				if (remainigPause <= 0)
				{
					remainigPause = interval;
					for (int i = 0; i < CurrentTargets.Count; i++)
					{
						ReactEvent.Send(new EffectAreaTickEvent() {Attacker = Owner, Target = CurrentTargets[i], SkillId = areaId});
					}
				}
				else
				{
					remainigPause -= deltaTime;
				}
			}
			else
			{
				// On expiry every remaining target gets a leave event before the area is
				// destroyed.
				for (int i = 0; i < CurrentTargets.Count; i++)
				{
					ReactEvent.Send(new EnemyLeftEffectAreaEvent() {Attacker = Owner, Target = CurrentTargets[i], SkillId = areaId});
				}
				DestroySelf();
			}
		}

		/// <summary>
		/// The first pass adds new living targets, each with an enter event, and drops dead ones
		/// from the list without an event. The second pass sends leave events for listed targets
		/// the circle query no longer returns.
		/// </summary>
		void UpdateTargets()
		{
			TargetService targetService = ServiceRegistry.Get<TargetService>();
			var potentialTargets = targetService.GetTargetsInCircle(this.Owner, position, radius, affectsAllies, affectsEnemies, true);
			for (int i = 0; i < potentialTargets.Count; i++)
			{
				var target = potentialTargets[i];
				if (target.IsAlive)
				{
					if (!CurrentTargets.Contains(target))
					{
						CurrentTargets.Add(target);
						ReactEvent.Send(new EnemyEnteredEffectAreaEvent() {Attacker = Owner, Target = target, SkillId = areaId});
					}
				}
				else
				{
					CurrentTargets.Remove(target);
				}
				
			}

			for (int i = 0; i < CurrentTargets.Count; i++)
			{
				var target = CurrentTargets[i];
				if (!potentialTargets.Contains(target))
				{
					ReactEvent.Send(new EnemyLeftEffectAreaEvent() {Attacker = Owner, Target = target, SkillId = areaId});
					CurrentTargets.Remove(target);
					// Steps back because Remove shifts the next element into slot i.
					i--;
				}
			}
		}

		void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireSphere(position.ToVector3(), radius);
		}
	}
}
