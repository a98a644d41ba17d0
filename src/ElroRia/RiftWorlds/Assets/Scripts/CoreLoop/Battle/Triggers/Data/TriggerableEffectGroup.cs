/*
 * Groups effect entries under one trigger tag with persistence and visibility settings.
 * FormerlySerializedAs loads data stored under the names EffectVisiblity and triggeredEffects into
 * these fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	[Serializable]
	public class TriggerableEffectGroup : TriggerableData
	{
		public bool IsPersistant;
		
		[FormerlySerializedAs("EffectVisiblity")]
		public TriggerEffectVisiblity TriggerEffectVisiblity = TriggerEffectVisiblity.Normal;

		[FormerlySerializedAs("triggeredEffects")]
		public List<TriggerableEffectData> TriggeredEffects = new List<TriggerableEffectData>();
	}
}
