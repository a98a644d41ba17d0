/*
 * Ties a trigger tag and its flags to a TriggerLocation and a non-null SoundBankData.
 */
using System;

using ElroRia.RiftWorlds.Audio.Data;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	[Serializable]
	public class TriggerableSoundData : TriggerableData
	{
		public TriggerLocation Target;

	    public SoundBankData SoundBankData = new SoundBankData();
	}
}
