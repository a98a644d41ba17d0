/*
 * Exposes the canvas transform that the mediator parents every spawned health bar to.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Model;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.HealthBars
{
		public class HealthBarsView : MonoBehaviour
		{
			public Transform UICanvas;
		}
}
