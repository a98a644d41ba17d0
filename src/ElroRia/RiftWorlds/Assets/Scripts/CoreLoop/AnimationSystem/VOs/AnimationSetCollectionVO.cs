/*
 * Serializable list of animation sets that are looked up by enum name.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs
{
	[Serializable]
	public class AnimationSetCollectionVO
	{
		/// <summary>
		/// Created on first access to Empty and then shared by every caller.
		/// </summary>
		private static AnimationSetCollectionVO empty;
		
		public List<AnimationSetVO> AnimationSets = new List<AnimationSetVO>();
		
		public static AnimationSetCollectionVO Empty
		{
			get
			{
				if (empty == null)
				{
					empty = new AnimationSetCollectionVO();
				}

				return empty;
			}
		}

		/// <summary>
		/// Compares setName's enum text with each set's Name, ordinally and ignoring case, and
		/// returns the first match. With no match it returns the shared AnimationSetVO.Empty, never
		/// null, so a change to that result is seen by every caller.
		/// </summary>
		public AnimationSetVO GetAnimationSet(AnimationSetNames setName)
		{
			var setNameString = setName.ToString();
			for(int i = 0; i < AnimationSets.Count; i++)
			{
				var set = AnimationSets[i];
				if (string.Compare(setNameString, set.Name, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return set;
				}
			}

			return AnimationSetVO.Empty;
		}
	}
}
