/*
 * Serializable pair of a clip name and an AnimationClip; Clone makes a new pair that holds the
 * same clip object.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs
{
	[Serializable]
	public class AnimationClipSubstituteVO
	{
		public string OriginalClipName;
		public AnimationClip Clip;

		public AnimationClipSubstituteVO Clone()
		{
			return new AnimationClipSubstituteVO
			{
				OriginalClipName = OriginalClipName,
				Clip = Clip
			};
		}
	}
}
