/*
 * Serializable set of three UI sound choices for a gacha effect; Empty builds a new instance on
 * every call, filled with the common select, idle-loop and anticipation sounds.
 */
using ElroRia.RiftWorlds.Audio;
using System;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Gacha
{
	[Serializable]
	public class GachaEffectConfigurationVO
	{
		public static GachaEffectConfigurationVO Empty
		{
			get
			{
				return new GachaEffectConfigurationVO
				{
					SelectSound = UISounds.GachaSelectionCommon,
					IdleSound = UISounds.GachaIdleLoopCommon,
					AnticipationSound = UISounds.GachaAnticipationCommon
				};
			}
		}

		public UISounds SelectSound;

		public UISounds IdleSound;

		public UISounds AnticipationSound;
	}
}
