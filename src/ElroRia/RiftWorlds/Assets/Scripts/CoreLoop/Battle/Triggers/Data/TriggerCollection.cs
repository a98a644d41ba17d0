/*
 * Serializable container for effect, sound and camera trigger lists, plus the one special tag that
 * listeners treat apart from registered triggers.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	[Serializable]
	public class TriggerCollection
	{
		public List<TriggerableEffectGroup> effectTriggers;
		public List<TriggerableSoundData> soundTriggers;
		public List<TriggerableCameraData> cameraTriggers;

		public TriggerCollection()
		{
			// All three lists start empty, so a freshly constructed collection has no null lists.
			effectTriggers = new List<TriggerableEffectGroup>();
			soundTriggers = new List<TriggerableSoundData>();
			cameraTriggers = new List<TriggerableCameraData>();
		}
	}

	public static class TriggerConstants
	{
		public const string AllPersistantEffects = "CONST_AllPersistantEffects";

		public static bool IsSpecialTrigger(string trigger)
		{
		    return trigger == AllPersistantEffects;
		}
	}
}
