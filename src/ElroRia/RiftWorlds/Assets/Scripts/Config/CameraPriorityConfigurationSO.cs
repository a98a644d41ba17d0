/*
 * Unity asset that stores an array of serializable hero camera priority configurations.
 */
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
	public class CameraPriorityConfigurationSO : ScriptableObject
	{
		#region Public members

		public SerializableHeroCameraPriorityConfigurationVO[] Configurations;

		#endregion
	}
}
