/*
 * Makes a drop target that shows at most one hero, as a pooled hero button spawned under the slot.
 * SetHero always clears the current cell first and then builds a new one unless the id is -1,
 * which leaves the slot empty. Subclasses can override DestroyCell and UpdateView.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.Communication;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class HeroUpgradeSlot : HeroUpgradeDropReceiver
	{
		[SerializeField]
		private PlayerHeroButton CellViewPrefab;

		protected GameObject currentHeroCell;

		public void SetHero(long heroId)
		{
			RemoveHero();

			if (heroId != -1)
				UpdateView(heroId);
		}

		public void RemoveHero()
		{
			if (currentHeroCell != null)
			{
				DestroyCell();
			}
		}

		protected virtual void DestroyCell()
		{
			Destroy(currentHeroCell);
			// This is cleared so that RemoveHero's null check knows the slot is empty.
			currentHeroCell = null;
		}

		protected virtual void UpdateView(long heroId)
		{
			HeroService heroService = ServiceRegistry.Get<HeroService>();
			HeroVO hero = heroService.GetCurrentPlayerHero(heroId);	


			//Create View
			GameObject cell = ObjectPoolExtensions.Spawn(CellViewPrefab.gameObject);
			cell.transform.SetParent(transform, false);
            // Parenting keeps the local layout, and the scale is then forced back to 1 so a
            // spawned cell never keeps another scale.
            cell.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);

            PlayerHeroButton buttonScript = cell.GetComponent<PlayerHeroButton>();
            buttonScript.UpdateView(hero);
            // The cell shows the hero's view with the leader and selection marks off.
            buttonScript.SetLeader(false);
            buttonScript.SetSelected(false);

            currentHeroCell = cell;
        }
	}
}
