/*
 * Turns a trigger collection into resource loads: each enabled effect group queues a GameObject
 * load per triggered effect, and each enabled sound trigger queues an AudioClip load per sound in
 * its bank. All loads start together when base.DoLoad runs.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle
{
	public class TriggerCollectionPreloadAction : ScenePreloadActionComposite
	{
		private readonly TriggerCollection collection;

		public TriggerCollectionPreloadAction(TriggerCollection triggerCollection)
		{
			collection = triggerCollection;
		}

		protected override void DoLoad()
		{
			AddEffectTriggers(collection.effectTriggers);
			AddSoundTriggers(collection.soundTriggers);

			// With no enabled entries nothing is queued and the composite completes at once with
			// progress 1.
			base.DoLoad();
		}

		private void AddSoundTriggers(System.Collections.Generic.List<TriggerableSoundData> soundTriggers)
		{
			for (int i = 0; i < soundTriggers.Count; i++)
			{
				// Disabled triggers are skipped, so their sounds are never loaded.
				if (soundTriggers[i].IsEnabled)
				{
					var soundBankData = soundTriggers[i].SoundBankData;
					for (int j = 0; j < soundBankData.Sounds.Count; j++)
					{
						AddAction(new ResourcePreloadAction<UnityEngine.AudioClip>(soundBankData.Sounds[j].SoundPath));
					}
				}
			}
		}

		private void AddEffectTriggers(System.Collections.Generic.List<TriggerableEffectGroup> effectTriggers)
		{
			for (int i = 0; i < effectTriggers.Count; i++)
			{
				if (effectTriggers[i].IsEnabled)
				{
					var triggeredEffects = effectTriggers[i].TriggeredEffects;
					for (int j = 0; j < triggeredEffects.Count; j++)
					{
						AddAction(new ResourcePreloadAction<UnityEngine.GameObject>(triggeredEffects[j].Effect));
					}
				}
			}
		}
	}
}
