/*
 * Unity asset that stores the list of battle location configuration value objects.
 */
using System.Collections.Generic;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
	public class BattleLocationConfigurationSO : ScriptableObject
	{
		public List<BattleLocationConfigurationVO> LocationsVos;
	}
}
