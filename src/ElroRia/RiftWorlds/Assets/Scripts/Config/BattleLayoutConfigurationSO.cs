/*
 * Unity asset that stores a list of battle layout value objects.
 */
using System.Collections.Generic;
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
	public class BattleLayoutConfigurationSO : ScriptableObject
	{
		public List<BattleLayoutVO> LayoutVos;
	}
}
