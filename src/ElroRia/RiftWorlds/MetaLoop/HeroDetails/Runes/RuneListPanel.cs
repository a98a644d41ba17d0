/*
 * Shows a sorted grid of runes, or an empty-state object when given no runes, and re-raises grid
 * presses through OnRuneSelected. SetData copies the incoming runes into a private list, sorts
 * them with a composite sorter and rebuilds the grid. Changing SortDirection re-sorts that list
 * and updates the grid in place.
 */
using System.Collections.Generic;
using System.ComponentModel;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
	public class RuneListPanel : BaseUI, api.ISortable
	{
		ListSortDirection sortDirection;
		public GenericAction<RuneVO> OnRuneSelected { get; set; }

		public ListSortDirection SortDirection
		{
			get
			{
				return sortDirection;
			}

			set
			{
				// Only a real change re-sorts, so setting the same direction again does no work.
				if (value != sortDirection)
				{
					sortDirection = value;
					SortRuneCollection(sortDirection);
				}
			}
		}

		GameObject noRunesAvailableContainer;

		RunesGridController runesGridController;

		protected override void Awake()
		{
			base.Awake();

			runesGridController = GetUIComponent<RunesGridController>("RunesGrid");
			runesGridController.RunePressedEvent += (RuneVO rune) => {
				GenericEventHandlerHelper.Fire(OnRuneSelected, rune);
			};

			noRunesAvailableContainer = GetGameObject("EmptyRuneListPanel");
			currentRuneCollection = new List<RuneVO>();

			// The four comparers are combined in this order; the same instance is reused for every
			// sort and only its direction is changed.
			sorter = new CompositeSorter<RuneVO>(
				new RuneSortByShape(),
				new RuneSortByRarity(),
				new RuneSortByStarLevel(),
				new RuneSortByLevel());

			// sortDirection still holds its default here, Ascending, so the sorter starts out
			// ascending to match.
			sorter.SetIsAscending(sortDirection == ListSortDirection.Ascending);
		}

		CompositeSorter<RuneVO> sorter;
		List<RuneVO> currentRuneCollection;

		public void SetData(IList<RuneVO> runeCollection)
		{
			if (runeCollection.Count == 0)
			{
				noRunesAvailableContainer.SetActive(true);
				runesGridController.gameObject.SetActive(false);
			}
			else
			{
				noRunesAvailableContainer.SetActive(false);
				runesGridController.gameObject.SetActive(true);
				runesGridController.RemoveAllRunes();

				// Copying keeps the caller's list in its original order, since sorting happens
				// only on this private copy.
				currentRuneCollection.Clear();
				for (int i = 0; i < runeCollection.Count; i++)
				{
					currentRuneCollection.Add(runeCollection[i]);
				}

				currentRuneCollection.Sort(sorter);
				runesGridController.AddRunes(currentRuneCollection);

				// Skips the jump when the scroller is not active in the hierarchy.
				if (runesGridController.myScroller.gameObject.activeInHierarchy)
				{
					runesGridController.myScroller.JumpToStart();
				}
			}
		}

		void SortRuneCollection(ListSortDirection sortDirection)
		{
			sorter.SetIsAscending(sortDirection == ListSortDirection.Ascending);
			currentRuneCollection.Sort(sorter);
			runesGridController.UpdateData(currentRuneCollection);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
