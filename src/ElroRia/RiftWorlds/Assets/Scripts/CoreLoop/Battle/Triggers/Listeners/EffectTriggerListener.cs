/*
 * Spawns pooled particle effects for battle trigger events and keeps them listed by trigger tag so
 * they can be stopped, recycled or re-layered later. Registering a tag creates its empty list.
 * Simple and start triggers go through HandleTrigger, which uses the event's source type to pick a
 * Start method that maps the event's transforms and targets onto SpawnEffect. SpawnEffect resolves
 * where and how the effect sits, spawns it from the resource cache and records it under the
 * group's tag. StopTrigger, ReleaseEffect and TerminateAll recycle recorded effects, and
 * UpdateLayer pushes the current ultimate flag to every recorded effect and keeps it for later
 * spawns.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Tools;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners
{
	public class EffectTriggerListener : AbstractTriggerListener<TriggerableEffectGroup>, IParticleSpawner, IHeroLayerOverrider
	{
		/// <summary>
		/// Last value given to UpdateLayer; SpawnEffect applies it to each new effect so new
		/// effects match those already running.
		/// </summary>
		private bool isInsideUltimate;
		/// <summary>
		/// Tags of persistent groups that have been started; HandleTrigger skips a tag found here,
		/// and only StopTrigger or ReleaseEffect remove it.
		/// </summary>
		private readonly HashSet<string> runningPersistantEffects = new HashSet<string>();
		/// <summary>
		/// Keyed by the tag passed to RegisterTriggerable, while SpawnEffect, StopTrigger and
		/// ReleaseEffect index it by the group's or effect's TriggerTag, so those tags must equal a
		/// registered key or the indexer throws KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<string, List<ParticleEffect>> activeEffects = new Dictionary<string, List<ParticleEffect>>();

		/// <summary>
		/// The list is created only when the base accepts the registration; Dictionary.Add throws
		/// on a key that is already present.
		/// </summary>
		public override bool RegisterTriggerable(string trigger, TriggerableEffectGroup triggerData)
		{
			if (base.RegisterTriggerable(trigger, triggerData))
			{
				activeEffects.Add(trigger, new List<ParticleEffect>());
				return true;
			}

			return false;
		}

		/// <summary>
		/// runningPersistantEffects is left untouched here, so a persistent group stays marked as
		/// running until StopTrigger or ReleaseEffect clears its tag.
		/// </summary>
		public override void TerminateAll()
		{
			foreach (List<ParticleEffect> particles in activeEffects.Values)
			{
				for (var index = 0; index < particles.Count; index++)
				{
					particles[index].Recycle();
				}
				particles.Clear();
			}
			// Only the lists are emptied; each registered tag keeps its entry for later StopTrigger
			// or spawn lookups.
		}

		/// <summary>
		/// Passes autoDestroy true to each spawned effect's SetAutoDestroy; StartTrigger passes
		/// false, leaving its effects listed until StopTrigger, ReleaseEffect or TerminateAll.
		/// </summary>
		protected override void SimpleTrigger(TriggerableEffectGroup triggerableEffect, TriggerEvent triggerEvent)
		{
			HandleTrigger(triggerableEffect, triggerEvent, true);
		}

		protected override void StartTrigger(TriggerableEffectGroup triggerableEffect, TriggerEvent triggerEvent)
		{
			HandleTrigger(triggerableEffect, triggerEvent);
		}

		/// <summary>
		/// A persistent tag is marked before anything spawns, so if every spawn in the group
		/// returns early (dead target, unresolved transform, missing prefab) the tag still counts
		/// as running and later triggers for it are ignored until it is cleared.
		/// </summary>
		private void HandleTrigger(TriggerableEffectGroup triggerableEffect, TriggerEvent triggerEvent,
			bool autoDestroy = false)
		{
			if (triggerableEffect.IsPersistant)
			{
				if (runningPersistantEffects.Contains(triggerableEffect.TriggerTag))
				{
					//Effect is already running, do not attempt to repeat it
					return;
				}
				runningPersistantEffects.Add(triggerableEffect.TriggerTag);
			}
			
			// The event is cast with "as", so an EventSource that doesn't match the event's
			// runtime type yields null and the Start method throws NullReferenceException. Each
			// effect data in the group is spawned in order with the same event.
			switch (triggerEvent.EventSource)
			{
				case TriggerSourceTypes.Skill:
					for (var index = 0; index < triggerableEffect.TriggeredEffects.Count; index++)
					{
						StartSkillTrigger(triggerableEffect, triggerEvent as SkillTriggerEvent, triggerableEffect.TriggeredEffects[index], autoDestroy);
					}
					break;
				case TriggerSourceTypes.Animation:
					for (var index = 0; index < triggerableEffect.TriggeredEffects.Count; index++)
					{
						StartAnimationTrigger(triggerableEffect, triggerEvent as AnimationTriggerEvent, triggerableEffect.TriggeredEffects[index], autoDestroy);
					}
					break;
				case TriggerSourceTypes.Basic:
					for (var index = 0; index < triggerableEffect.TriggeredEffects.Count; index++)
					{
						StartBasicTrigger(triggerableEffect, triggerEvent as BasicTriggerEvent, triggerableEffect.TriggeredEffects[index], autoDestroy);
					}
					break;
				default:
					// Only logs; a persistent group's tag has already been marked running at this
					// point.
					Log.Warning(LogCategory.Anim, 4, "Unhandled trigger source: " + triggerEvent.EventSource);
					break;
			}
		}

		/// <summary>
		/// Looks up by the group's TriggerTag rather than the event's tag.
		/// </summary>
		protected override void StopTrigger(TriggerableEffectGroup triggerableEffect, TriggerEvent triggerEvent)
		{
			// Throws KeyNotFoundException if the tag was never registered.
			List<ParticleEffect> particles = activeEffects[triggerableEffect.TriggerTag];
			//Remove sequentially so that the Recycle doesn't trigger a cascade of removes
			while (particles.Count > 0)
			{
				// Taking the last element keeps each RemoveAt from shifting the rest of the list.
				ParticleEffect particle = particles[particles.Count - 1];
				particles.RemoveAt(particles.Count - 1);
				particle.gameObject.Recycle();
			}
			
			runningPersistantEffects.Remove(triggerableEffect.TriggerTag);
		}

		/// <summary>
		/// Any other special tag is ignored by this listener.
		/// </summary>
		protected override void ProcessSpecialTrigger(TriggerEvent triggerEvent)
		{
			if (triggerEvent.TriggerTag == "CONST_AllPersistantEffects")
			{
				ProcessPersistantEvent(triggerEvent);
			}
		}

		/// <summary>
		/// Applies the event's trigger type to every registered persistent group, whatever their
		/// tags; trigger types other than the three cases do nothing. For StartTrigger, groups that
		/// are already running are skipped by HandleTrigger.
		/// </summary>
		private void ProcessPersistantEvent(TriggerEvent triggerEvent)
		{
			foreach (TriggerableEffectGroup triggerableEffect in triggerableDataTypes.Values)
			{
				if (triggerableEffect.IsPersistant)
				{
					switch (triggerEvent.TriggerType)
					{
						case TriggerTypes.SimpleTrigger:
							SimpleTrigger(triggerableEffect, triggerEvent);
							break;
						case TriggerTypes.StartTrigger:
							StartTrigger(triggerableEffect, triggerEvent);
							break;
						case TriggerTypes.EndTrigger:
							StopTrigger(triggerableEffect, triggerEvent);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Removes one effect from its tag's list, recycles its GameObject and clears the tag's
		/// persistent flag, so the persistent group can start again even if other effects of the
		/// same group are still listed.
		/// </summary>
		public void ReleaseEffect(ParticleEffect entity)
		{
			activeEffects[entity.TriggerTag].Remove(entity);
			entity.gameObject.Recycle();
			runningPersistantEffects.Remove(entity.TriggerTag);
		}

		/// <summary>
		/// Animation events carry a single transform and a single target, so they fill both the
		/// caster and event transform slots and both the target and source slots, and the Hero and
		/// Target locations resolve to the same transform.
		/// </summary>
		private void StartAnimationTrigger(TriggerableEffectGroup triggerGroup, AnimationTriggerEvent triggerEvent,
			TriggerableEffectData triggerableEffectData, bool autoDestroy)
		{
			SpawnEffect(triggerGroup, triggerableEffectData, triggerEvent.AnimationTransform, triggerEvent.AnimationTransform, triggerEvent.Target, triggerEvent.Target, autoDestroy);
		}

		/// <summary>
		/// The event's SourceTransform plays the caster role and its TargetTransform the event
		/// role; Target and Source are passed on as they are.
		/// </summary>
		private void StartBasicTrigger(TriggerableEffectGroup triggerGroup, BasicTriggerEvent basicTriggerEvent,
			TriggerableEffectData triggerableEffectData, bool autoDestroy)
		{
			SpawnEffect(triggerGroup, triggerableEffectData, basicTriggerEvent.SourceTransform, basicTriggerEvent.TargetTransform, basicTriggerEvent.Target, basicTriggerEvent.Source, autoDestroy);
		}
		
		/// <summary>
		/// The caster's transform fills the caster slot and the target's transform the event slot,
		/// so TriggerLocation.Hero resolves to the caster.
		/// </summary>
		private void StartSkillTrigger(TriggerableEffectGroup triggerGroup, SkillTriggerEvent triggerEvent,
			TriggerableEffectData triggerableEffectData, bool autoDestroy)
		{
			SpawnEffect(triggerGroup, triggerableEffectData, triggerEvent.CasterTransform, triggerEvent.TargetTransform, triggerEvent.Target, triggerEvent.Caster, autoDestroy);
		}

		/// <summary>
		/// Runs in order: living-target check, transform and attachment resolution, rotation
		/// choice, prefab lookup, spawn, placement, setup. Any step that fails returns before the
		/// effect is listed.
		/// </summary>
		private void SpawnEffect(TriggerableEffectGroup triggerGroup, TriggerableEffectData triggerableEffectData,
			Transform casterTransform, Transform eventTransform, ITriggerTarget target, ITriggerTarget source, bool autoDestroy)
		{
			// A null target skips this check, so effects without a target always go on.
			if (target != null && triggerableEffectData.RequireLivingTarget && !target.IsAlive)
			{
				return;
			}
			bool attachTo;
			Transform transformObject = ResolveTargetTransform(casterTransform, eventTransform, triggerableEffectData, out attachTo);
			if (transformObject == null)
			{
				Log.Warning(LogCategory.Anim, 1, "Unable to resolve transform for effect trigger: " + triggerGroup.TriggerTag + " target: " + target + " source: " + source + " casterTransform: " + casterTransform + " eventTransform: " + eventTransform + ". Typically this is because the target has died.");
				return;
			}

			// Attached effects get identity in local space and so take the bone's or parent's
			// orientation; unattached effects get a world rotation chosen by the data's Rotation.
			Quaternion rotation;
			if (attachTo)
			{
				rotation = Quaternion.identity;
			}
			else
			{
				switch (triggerableEffectData.Rotation)
				{
					case TriggerableEffectRotation.MatchTarget:
						rotation = transformObject.rotation;
						break;
					case TriggerableEffectRotation.Relative:
						// Faces from the caster toward the resolved transform: a caster at (0,0,0)
						// and a target at (0,0,5) give a look direction of +Z, which is identity.
						// Unity returns identity for a zero direction, as when both positions
						// coincide.
						rotation = Quaternion.LookRotation(transformObject.transform.position - casterTransform.position, Vector3.up);
						break;
					default:
						rotation = Quaternion.identity;
						break;
				}
			}

			// A null result means the cache found no prefab with a ParticleEffect for this name,
			// and nothing spawns.
			GameObject triggeredEffect = ResourceCache.Instance.GetPrefabWithComponent<ParticleEffect>(triggerableEffectData.Effect);
			if (triggeredEffect == null)
			{
				Log.Error(LogCategory.Anim, 2, string.Format("[EffectTriggerListener] Could not trigger effect '{0}'", triggerableEffectData.Effect));
				return;
			}

			ParticleEffect effect = null;
			try
			{
				// Attached effects spawn as children of the resolved transform; others spawn
				// without a parent. Any exception is logged and the effect is not listed.
				effect = triggeredEffect.Spawn(attachTo ? transformObject : null)
					.GetComponent<ParticleEffect>();
			}
			catch (System.Exception e)
			{
				Log.Error(LogCategory.Anim, 2,
					"Unable to spawn particle: " + triggerableEffectData.Effect + ", " + e);
				return;
			}
			// An instance that comes out inactive is recycled at once and never listed.
			if (!effect.gameObject.activeSelf)
			{
				effect.Recycle();
				Log.Error(LogCategory.Anim, 1,
					"Attempting to spawn inactive prefab: " + triggerableEffectData.Effect + " from trigger " +
					triggerGroup.TriggerTag);
				return;
			}

			// Attached effects take Offset in the parent's local space. Unattached ones rotate it
			// by the world rotation first: with a 90 degree yaw, an Offset of (0,0,1) becomes
			// (1,0,0) added to the resolved position.
			if (attachTo)
			{
				effect.transform.localRotation = rotation;
				effect.transform.localPosition = triggerableEffectData.Offset;
			}
			else
			{
				effect.transform.rotation = rotation;
				effect.transform.position = transformObject.position + rotation * triggerableEffectData.Offset;
			}
			// The effect is set up with this listener as its spawner, and the last ultimate flag
			// is applied before the effect is listed.
			effect.Reset();
			effect.SetAutoDestroy(autoDestroy);
			effect.Initialize(this, target, source, triggerableEffectData.RequireLivingTarget, triggerGroup.TriggerTag);
			effect.SetLayerParams(triggerGroup.TriggerEffectVisiblity);
			effect.UpdateLayer(isInsideUltimate);
			activeEffects[triggerGroup.TriggerTag].Add(effect);
		}

		/// <summary>
		/// Hero picks the caster transform, any other location the event transform. With a bone
		/// name set, attachTo follows StickToBone; a null base transform returns null, and a bone
		/// that can't be found is logged and falls back to the base transform. Without a bone,
		/// attachTo follows FollowsTarget.
		/// </summary>
		private static Transform ResolveTargetTransform(Transform casterTransform, Transform targetTransform, TriggerableEffectData triggerableEffectData, out bool attachTo)
		{
			var resultTransform = (triggerableEffectData.Target == TriggerLocation.Hero) ? casterTransform : targetTransform;
			if (!string.IsNullOrEmpty(triggerableEffectData.AttachToBone))
			{
				attachTo = triggerableEffectData.StickToBone;
				if (resultTransform == null)
				{
					return null;
				}
				Transform transformToAttachTo = resultTransform.FindDeepChild(triggerableEffectData.AttachToBone);
				if (transformToAttachTo == null)
				{
					Log.Error(LogCategory.Anim, 1, "Unable to find bone: " + triggerableEffectData.AttachToBone + " on transform " + resultTransform);
				}
				return transformToAttachTo ?? resultTransform;
			}

			if (triggerableEffectData.FollowsTarget)
			{
				attachTo = triggerableEffectData.FollowsTarget;
				return resultTransform;
			}
			
			attachTo = false;
			return resultTransform;
		}

		/// <summary>
		/// Stores the flag for later spawns and applies it to every listed effect under every tag.
		/// </summary>
		public void UpdateLayer(bool isPartOfUltimateSkill)
		{
			isInsideUltimate = isPartOfUltimateSkill;
			foreach (List<ParticleEffect> effects in activeEffects.Values)
			{
				for (int i = 0; i < effects.Count; i++)
				{
					effects[i].UpdateLayer(isInsideUltimate);
				}
			}
		}
	}
}
