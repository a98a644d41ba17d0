/*
 * Builds one button for each battle location returned by BattleLocationService and raises
 * OnLocationPicked with the location whose button is clicked. Locations whose scene is
 * SceneNames.None get no button. The options are built once, in Start.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.BattlePlayground.Components
{
	public class LocationSelectController : BaseUI
	{
		public delegate void LocationPicked(IBattleLocationEntity location);

		public event LocationPicked OnLocationPicked;

		private Transform content;

		public GameObject prefab;
		protected override void Start()
		{
			content = GetUIComponent<Transform>("Content");
			base.Start();
			// The object is inactive while the option buttons are spawned and is turned back on
			// afterwards.
			gameObject.SetActive(false);
			PopulateOptions();
			gameObject.SetActive(true);
		}

		private void PopulateOptions()
		{
			BattleLocationService service = ServiceRegistry.Get<BattleLocationService>();
			// If no BattleLocationService is registered, no options are built.
			if (service == null)
			{
				return;
			}
			var locations = service.GetAllLocations();

			for (int i = 0; i < locations.Count; i++)
			{
				IBattleLocationEntity location = locations[i];
				if (location.Scene == GeneralUtilities.Helpers.SceneNames.None)
				{
					continue;
				}
				var spawned = prefab.Spawn(content);
				spawned.GetComponentInChildren<BaseLabel>().SetLabel(location.Name);
				var locationButton = spawned.GetComponent<Button>();

				// Each button's listener captures the location from its own loop iteration.
				IBattleLocationEntity currentLocation = location;
				locationButton.onClick.AddListener(() =>
				{
					OnLocationPicked(currentLocation);
				});
			}
		}
	}
}
