/*
 * Four graph nodes forward to GameObjectHelper methods. Destroy, DestroyReactor and Recycle take
 * no arguments, while SetActive forwards its single bool field. Each ExecuteFunction makes one
 * direct call on ReflectedObject, and each ReflectedMethodName returns that method's name as a
 * literal string. ToString adds a bracketed Type.Method tag after the base text.
 */
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "GameObjectHelper/Function/Destroy")]
	public class Function_GameObjectHelper_Destroy : Function<GameObjectHelper>
	{
		/// <summary>
		/// Must match the called method. Three of these nodes differ only in this name and the
		/// call, so a copy-paste slip in this string would not be caught by the compiler.
		/// </summary>
		public override string ReflectedMethodName { get { return "Destroy"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Destroy();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[GameObjectHelper.Destroy]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "GameObjectHelper/Function/DestroyReactor")]
	public class Function_GameObjectHelper_DestroyReactor : Function<GameObjectHelper>
	{
		public override string ReflectedMethodName { get { return "DestroyReactor"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyReactor();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[GameObjectHelper.DestroyReactor]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "GameObjectHelper/Function/Recycle")]
	public class Function_GameObjectHelper_Recycle : Function<GameObjectHelper>
	{
		public override string ReflectedMethodName { get { return "Recycle"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.Recycle();
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[GameObjectHelper.Recycle]");
		}
	}
}
namespace React
{
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = "GameObjectHelper/Function/SetActive")]
	public class Function_GameObjectHelper_SetActive : Function<GameObjectHelper>
	{
		/// <summary>
		/// Starts false, so a SetActive node whose field is never set passes false on every run.
		/// </summary>
		[ReactVar]
		public bool active = default(System.Boolean);

		public override string ReflectedMethodName { get { return "SetActive"; }}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetActive(active);
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Format("[GameObjectHelper.SetActive]");
		}
	}
}
