/*
 * Plays battle sounds through BattleAudioManager in response to trigger events, keeping one
 * SoundBank per trigger tag and listing looping slots so they can be faded out later. Simple
 * triggers play once and start triggers loop; HandleTrigger uses the event's source type to pick a
 * transform, and PlaySoundTrigger plays the tag's bank there. StopTrigger fades the oldest looping
 * slot for a tag, and TerminateAll fades all of them.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Events;
using ElroRia.RiftWorlds.Audio.Data;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Audio.Slots;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Listeners
{
	public class SoundTriggerListener : AbstractTriggerListener<TriggerableSoundData>
	{
		/// <summary>
		/// Created on the first play of a tag from that call's SoundBankData; later plays of the
		/// tag reuse it even if their data differs.
		/// </summary>
		private readonly Dictionary<string, SoundBank> soundBanks = new Dictionary<string, SoundBank>();
		/// <summary>
		/// Only looping slots are listed, oldest first; entries exist only for registered tags.
		/// </summary>
		private readonly Dictionary<string, List<PositionalSoundSlot>> activeSounds = new Dictionary<string, List<PositionalSoundSlot>>();

		public override bool RegisterTriggerable(string trigger, TriggerableSoundData triggerData)
		{
			if (base.RegisterTriggerable(trigger, triggerData))
			{
				activeSounds.Add(trigger, new List<PositionalSoundSlot>());
				return true;
			}

			return false;
		}

		protected override void SimpleTrigger(TriggerableSoundData triggerableSound, TriggerEvent triggerEvent)
		{
			HandleTrigger(triggerableSound, triggerEvent, false);
		}

		protected override void StartTrigger(TriggerableSoundData triggerableSound, TriggerEvent triggerEvent)
		{
			HandleTrigger(triggerableSound, triggerEvent, true);
		}

		/// <summary>
		/// loop is true only for start triggers; simple triggers play once and are never listed.
		/// </summary>
		private void HandleTrigger(TriggerableSoundData triggerableSound, TriggerEvent triggerEvent, bool loop = false)
		{
			switch (triggerEvent.EventSource)
			{
				case TriggerSourceTypes.Skill:
					ProcessSkillTrigger(triggerEvent as SkillTriggerEvent, triggerableSound, loop);
					break;
				case TriggerSourceTypes.Animation:
					ProcessAnimationTrigger(triggerEvent as AnimationTriggerEvent, triggerableSound, loop);
					break;
				case TriggerSourceTypes.Basic:
					ProcessBasicTrigger(triggerEvent as BasicTriggerEvent, triggerableSound, loop);
					break;
				default:
					Log.Warning(LogCategory.Anim, 4, "Unhandled trigger source: " + triggerEvent.EventSource);
					break;
			}
		}

		/// <summary>
		/// Keyed by the event's tag. Stops one slot per call, the oldest: after two start triggers
		/// and one end trigger, the first slot fades and the second keeps looping. The slot leaves
		/// the list even when it is not faded because its bank is no longer this tag's bank.
		/// </summary>
		protected override void StopTrigger(TriggerableSoundData triggerableSound, TriggerEvent triggerEvent)
		{
			if (activeSounds[triggerEvent.TriggerTag].Count > 0)
			{
				PositionalSoundSlot slot = activeSounds[triggerEvent.TriggerTag][0];
				activeSounds[triggerEvent.TriggerTag].RemoveAt(0);
				if (slot.SourceSoundBank == soundBanks[triggerEvent.TriggerTag])
				{
					BattleAudioManager.Instance.FadeOutSound(slot);
				}
			}
		}

		/// <summary>
		/// Hero uses the event's source transform, Target its target transform, and any other value
		/// this listener's own transform.
		/// </summary>
		private void ProcessBasicTrigger(BasicTriggerEvent basicTriggerEvent,
			TriggerableSoundData triggerableSound, bool loop)
		{
			Transform location;
			switch (triggerableSound.Target)
			{
				case TriggerLocation.Hero:
					location = basicTriggerEvent.SourceTransform;
					break;
				case TriggerLocation.Target:
					location = basicTriggerEvent.TargetTransform;
					break;
				default:
					location = transform;
					break;
			}

			PlaySoundTrigger(basicTriggerEvent.TriggerTag, triggerableSound, location, loop);
		}

		/// <summary>
		/// Animation events always play at the animation transform and ignore the data's Target.
		/// </summary>
		private void ProcessAnimationTrigger(AnimationTriggerEvent animationTriggerEvent,
			TriggerableSoundData triggerableSound, bool loop)
		{
			PlaySoundTrigger(animationTriggerEvent.TriggerTag, triggerableSound,
				animationTriggerEvent.AnimationTransform, loop);
		}

		private void ProcessSkillTrigger(SkillTriggerEvent skillTriggerEvent, TriggerableSoundData triggerableSound, bool loop)
		{
			Transform location;
			switch (triggerableSound.Target)
			{
				case TriggerLocation.Hero:
					location = skillTriggerEvent.CasterTransform;
					break;
				case TriggerLocation.Target:
					location = skillTriggerEvent.TargetTransform;
					break;
				default:
					location = transform;
					break;
			}

			PlaySoundTrigger(skillTriggerEvent.TriggerTag, triggerableSound, location, loop);
		}

		private void PlaySoundTrigger(string triggerTag, TriggerableSoundData data, Transform location,
			bool loop = false)
		{
			if (!soundBanks.ContainsKey(triggerTag))
			{
				soundBanks[triggerTag] = new SoundBank(data.SoundBankData);
			}

			// A null slot from the audio manager is not listed, so StopTrigger has nothing to fade
			// for that play.
			PositionalSoundSlot slot = BattleAudioManager.Instance.PlaySoundBank(soundBanks[triggerTag], location, loop);
			if (loop && slot != null)
			{
				activeSounds[triggerTag].Add(slot);
			}
		}

		/// <summary>
		/// Fades every listed looping slot without checking its bank.
		/// </summary>
		public override void TerminateAll()
		{
			foreach (List<PositionalSoundSlot> sounds in activeSounds.Values)
			{
				for (var index = 0; index < sounds.Count; index++)
				{
					BattleAudioManager.Instance.FadeOutSound(sounds[index]);
				}
				sounds.Clear();
			}
			// Only the lists are emptied; each registered tag keeps its entry for later StopTrigger
			// or start lookups.
		}
	}
}
