/*
 * Six serializable graph nodes each wrap one EffectSpawner spawn method. Each derives from
 * Function<EffectSpawner>, and its public ReactVar fields hold the arguments. ExecuteFunction
 * passes those fields by position to the matching method on ReflectedObject. ReflectedMethodName
 * returns that method's name as a literal, and ToString adds a fixed bracketed tag after the base
 * text. A node keeps no state beyond its fields, so each run uses whatever values they hold at
 * that moment.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnAtHeroPosition")]
	public class Function_EffectSpawner_SpawnAtHeroPosition : Function<EffectSpawner>
	{
		/// <summary>
		/// If no value is assigned, both strings stay null, offset stays Vector3.zero and both
		/// flags stay false, and those are the values sent to SpawnAtHeroPosition.
		/// </summary>
		[ReactVar]
		[EffectReference]
		public string effectName = default(System.String);
		[ReactVar]
		public string label = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);
		[ReactVar]
		public bool stickToHero = default(System.Boolean);
		[ReactVar]
		public bool requiresLivingTarget = default(System.Boolean);

		/// <summary>
		/// Must equal the method called in ExecuteFunction. The compiler checks that call but not
		/// this literal.
		/// </summary>
		public override string ReflectedMethodName { get { return "SpawnAtHeroPosition"; }}

		protected override void ExecuteFunction()
		{
			// Fields are passed by position. effectName and label are both strings, and the two
			// flags are both bools, so reordering parameters on EffectSpawner would still compile
			// and silently swap their values.
			ReflectedObject.SpawnAtHeroPosition(effectName, label, offset, stickToHero, requiresLivingTarget);
		}

		public override string ToString()
		{
			// string.Format with no placeholders returns its text unchanged, so a base text "B"
			// gives "B [EffectSpawner.SpawnAtHeroPosition]".
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnAtHeroPosition]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnAtTargetBonePosition")]
	public class Function_EffectSpawner_SpawnAtTargetBonePosition : Function<EffectSpawner>
	{
		[EffectReference]
		[ReactVar]
		public string effectName = default(System.String);
		[ReactVar]
		public string label = default(System.String);
		/// <summary>
		/// Sent as the third string argument, after effectName and label. If no value is assigned,
		/// null is sent here.
		/// </summary>
		[ReactVar]
		public string boneName = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);
		[ReactVar]
		public bool stickToBone = default(System.Boolean);
		[ReactVar]
		public bool useRelativeRotation = default(System.Boolean);
		[ReactVar]
		public bool requiresLivingTarget = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SpawnAtTargetBonePosition"; }}

		protected override void ExecuteFunction()
		{
			// The call takes three strings, then a Vector3, then three bools. Swapping same-typed
			// neighbours in the EffectSpawner signature would still compile, so this order must be
			// kept matched to it by hand.
			ReflectedObject.SpawnAtTargetBonePosition(effectName, label, boneName, offset, stickToBone, useRelativeRotation, requiresLivingTarget);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnAtTargetBonePosition]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnAtTargetPosition")]
	public class Function_EffectSpawner_SpawnAtTargetPosition : Function<EffectSpawner>
	{
		[EffectReference]
		[ReactVar]
		public string effectName = default(System.String);
		[ReactVar]
		public string label = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);
		[ReactVar]
		public bool stickToTarget = default(System.Boolean);
		/// <summary>
		/// Unlike the hero-position node, this node also forwards useRelativeRotation, placed just
		/// before requiresLivingTarget.
		/// </summary>
		[ReactVar]
		public bool useRelativeRotation = default(System.Boolean);
		[ReactVar]
		public bool requiresLivingTarget = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SpawnAtTargetPosition"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SpawnAtTargetPosition(effectName, label, offset, stickToTarget, useRelativeRotation, requiresLivingTarget);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnAtTargetPosition]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnAtTransformPosition")]
	public class Function_EffectSpawner_SpawnAtTransformPosition : Function<EffectSpawner>
	{
		[EffectReference]
		[ReactVar]
		public string effectName = default(System.String);
		[ReactVar]
		public string label = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);
		[ReactVar]
		public bool stickToTransform = default(System.Boolean);
		[ReactVar]
		public bool requiresLivingTarget = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SpawnAtTransformPosition"; }}

		protected override void ExecuteFunction()
		{
			// Same argument shape as the hero spawn: name, label, offset, then two bools, with
			// stickToTransform first.
			ReflectedObject.SpawnAtTransformPosition(effectName, label, offset, stickToTransform, requiresLivingTarget);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnAtTransformPosition]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	/// <summary>
	/// A smaller variant that passes only a name and an offset, with no label and no flags.
	/// </summary>
	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnVFXAtHeroPosition")]
	public class Function_EffectSpawner_SpawnVFXAtHeroPosition : Function<EffectSpawner>
	{
		[ReactVar]
		[EffectReference]
		public string vfxName = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);

		public override string ReflectedMethodName { get { return "SpawnVFXAtHeroPosition"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SpawnVFXAtHeroPosition(vfxName, offset);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnVFXAtHeroPosition]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "Effect/EffectSpawner/Function/SpawnVFXAtTargetPosition")]
	public class Function_EffectSpawner_SpawnVFXAtTargetPosition : Function<EffectSpawner>
	{
		[EffectReference]
		[ReactVar]
		public string vfxName = default(System.String);
		[ReactVar]
		public Vector3 offset = default(UnityEngine.Vector3);
		[ReactVar]
		public bool useRelativeRotation = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SpawnVFXAtTargetPosition"; }}

		protected override void ExecuteFunction()
		{
			// Only three arguments are sent. vfxName is passed as is, even when null, since
			// nothing here checks it.
			ReflectedObject.SpawnVFXAtTargetPosition(vfxName, offset, useRelativeRotation);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[EffectSpawner.SpawnVFXAtTargetPosition]");
		}
	}
}
