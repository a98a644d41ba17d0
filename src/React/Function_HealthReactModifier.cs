/*
 * Six graph nodes forward to HealthReactModifier methods on ReflectedObject. Five of them each
 * carry one AttributeModifiers field named type and pass it as the only argument: the Set and
 * Reset nodes for additive and multiplicative modifiers, plus SetTimedAttributeModifier.
 * UpdateTarget takes no arguments. No node keeps state besides that field, so the stored enum
 * value alone decides which modifier the call receives. ReflectedMethodName returns the called
 * method's name as a literal, and ToString appends a fixed tag.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/ResetAdditiveModifier")]
	public class Function_HealthReactModifier_ResetAdditiveModifier : Function<HealthReactModifier>
	{
		/// <summary>
		/// Initialised with default(AttributeModifiers), the enum's zero value. A node whose field
		/// is never set passes that value, whichever member it is.
		/// </summary>
		[ReactVar]
		public AttributeModifiers type = default(ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers);

		/// <summary>
		/// Must match ResetAdditiveModifier exactly. The four Set and Reset classes are nearly
		/// identical, and a mismatch between this string and the call below would still compile.
		/// </summary>
		public override string ReflectedMethodName { get { return "ResetAdditiveModifier"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetAdditiveModifier(type);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.ResetAdditiveModifier]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/ResetMultiplicativeModifier")]
	public class Function_HealthReactModifier_ResetMultiplicativeModifier : Function<HealthReactModifier>
	{
		[ReactVar]
		public AttributeModifiers type = default(ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers);

		public override string ReflectedMethodName { get { return "ResetMultiplicativeModifier"; }}

		protected override void ExecuteFunction()
		{
			// Same single-argument forward as the additive reset, but to the multiplicative
			// method. The type value is passed unchanged.
			ReflectedObject.ResetMultiplicativeModifier(type);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.ResetMultiplicativeModifier]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/SetAdditiveModifier")]
	public class Function_HealthReactModifier_SetAdditiveModifier : Function<HealthReactModifier>
	{
		[ReactVar]
		public AttributeModifiers type = default(ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers);

		public override string ReflectedMethodName { get { return "SetAdditiveModifier"; }}

		protected override void ExecuteFunction()
		{
			// The enum value goes straight through with no range or member check in this node.
			ReflectedObject.SetAdditiveModifier(type);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.SetAdditiveModifier]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/SetMultiplicativeModifier")]
	public class Function_HealthReactModifier_SetMultiplicativeModifier : Function<HealthReactModifier>
	{
		[ReactVar]
		public AttributeModifiers type = default(ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers);

		public override string ReflectedMethodName { get { return "SetMultiplicativeModifier"; }}

		protected override void ExecuteFunction()
		{
			// Same shape as the additive set node. Only the target method differs.
			ReflectedObject.SetMultiplicativeModifier(type);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.SetMultiplicativeModifier]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;
	using ElroRia.RiftWorlds.GeneralUtilities;

	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/SetTimedAttributeModifier")]
	public class Function_HealthReactModifier_SetTimedAttributeModifier : Function<HealthReactModifier>
	{
		[ReactVar]
		public AttributeModifiers type = default(ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers);

		public override string ReflectedMethodName { get { return "SetTimedAttributeModifier"; }}

		protected override void ExecuteFunction()
		{
			// Forwards the same single enum argument. The node supplies no duration of its own.
			ReflectedObject.SetTimedAttributeModifier(type);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.SetTimedAttributeModifier]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	/// <summary>
	/// UpdateTarget needs no enum, so this node declares no fields, and its namespace block omits
	/// the GeneralUtilities using.
	/// </summary>
	[System.Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/HealthReactModifier/Function/UpdateTarget")]
	public class Function_HealthReactModifier_UpdateTarget : Function<HealthReactModifier>
	{
		public override string ReflectedMethodName { get { return "UpdateTarget"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateTarget();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[HealthReactModifier.UpdateTarget]");
		}
	}
}
