/*
 * Serializable animator parameter entry holding a type, a name and one float value; Clone copies
 * all three.
 */
using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs
{
	[Serializable]
	public class AnimationParameterVO
	{
		public AnimatorControllerParameterType Type;
		public string Name;
		public float Value;
		
		public AnimationParameterVO Clone()
		{
			return new AnimationParameterVO
			{
				Type = Type,
				Name = Name,
				Value = Value,
			};
		}
	}
}
