/*
 * Serializable named set of animator parameters and clip substitutes, with a lazily created shared
 * Empty instance and a Clone that copies each entry.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs
{
	[Serializable]
	public class AnimationSetVO
	{
		private static AnimationSetVO empty;

		public string Name;
		public List<AnimationParameterVO> Parameters = new List<AnimationParameterVO>();
		public List<AnimationClipSubstituteVO> Clips = new List<AnimationClipSubstituteVO>();
		
		public static AnimationSetVO Empty
		{
			get
			{
				if (empty == null)
				{
					empty = new AnimationSetVO();
				}

				return empty;
			}
		}
		
		
		/// <summary>
		/// The clone gets new lists of cloned entries, so adding or editing entries on it leaves
		/// this set unchanged; the AnimationClip objects stay shared.
		/// </summary>
		public AnimationSetVO Clone()
		{
			var clone = new AnimationSetVO();
			clone.Name = Name;
			
			for (int i = 0; i < Parameters.Count; i++)
			{
				clone.Parameters.Add(Parameters[i].Clone());
			}
			for (int i = 0; i < Clips.Count; i++)
			{
				clone.Clips.Add(Clips[i].Clone());
			}

			return clone;
		}
	}
}
