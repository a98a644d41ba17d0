/*
 * Lets the player browse runes either as a flat list or by first picking a collection in one of
 * the child selection panels. The sort panel sets the active category and the sort direction.
 * Picking a category shows the matching selection panel and hides the list, except All, which
 * fills the list directly. When a selection panel reports a chosen collection, the panels are
 * hidden and that collection is shown in the rune list. Inventory, equip and successful power-up
 * signals refill the current collection from the rune service and redraw the list, and rune clicks
 * in the list are re-raised through OnRuneSelected.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using UnityEngine;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
	public class PlayerRuneInventoryPanel : BaseUI
	{
		RuneSortPanel runeSortPanel;
		RuneListPanel runeListPanel;
		/// <summary>
		/// True while the rune list shows a collection picked from a selection panel; it lets a
		/// repeat click on the active category go back to the selection panels instead of being
		/// ignored.
		/// </summary>
		bool isShowingRuneList = false;
		BaseRuneCollectionSelectionPanel[] runeCollectionPanels;

		RuneSortCategories activeSortCategory = RuneSortCategories.Set;
		/// <summary>
		/// Holds the collection last shown, so inventory refreshes refill the same object; for a
		/// set this keeps that set's filter.
		/// </summary>
		IList<RuneVO> currentRuneCollection;
		
		public GenericAction<RuneVO> OnRuneSelected { get; set; }

		public PlayerRuneInventoryPanel()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			
			currentRuneCollection = new List<RuneVO>();
			
			runeSortPanel = GetUIComponent<RuneSortPanel>("RuneSortPanel");
			runeSortPanel.OnSortDirectionChanged += OnSortDirectionChanged;
			runeSortPanel.OnSortCategoryChanged += SetRuneCollectionCategory;
			
			runeListPanel = GetUIComponent<RuneListPanel>("RuneContentContainer/RuneListPanel");
			runeListPanel.OnRuneSelected += (RuneVO rune) => {
				GenericEventHandlerHelper.Fire(OnRuneSelected, rune);
			};

			
			runeCollectionPanels = GetComponentsInChildren<BaseRuneCollectionSelectionPanel>();
		}

	    protected override void Start()
	    {
	        base.Start();
			// Set to true so the guard in SetRuneCollectionCategory does not return early for the
			// first category, which already equals activeSortCategory.
			isShowingRuneList = true;

			for (int i = 0; i < runeCollectionPanels.Length; i++)
			{
				BaseRuneCollectionSelectionPanel panel = runeCollectionPanels[i];
				panel.OnRuneCollectionUpdated += ShowRuneCollection;
			}

			SetRuneCollectionCategory(activeSortCategory);
		}

		void OnEnable()
		{
			SignalRegistry.Get<RuneInventoryModifiedSignal>().AddListener(OnRuneInventoryModified);
			SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().AddListener(OnRuneEquippedSuccess);
			SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().AddListener(OnRunePowerUppedSuccess);
		}

		protected override void OnDisable()
		{
			SignalRegistry.Get<RuneInventoryModifiedSignal>().RemoveListener(OnRuneInventoryModified);
			SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquippedSuccess);
			SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().RemoveListener(OnRunePowerUppedSuccess);
		}

		public void SetRuneCollectionCategory(RuneSortCategories category)
		{
			// Example: with Set active and a set's runes on screen, choosing Set again passes this
			// guard and returns to the set panels; choosing it again while those panels show does
			// nothing.
			if (category == activeSortCategory && !isShowingRuneList)
				return;

			activeSortCategory = category;
			// Cleared even for All, so picking All a second time returns at the guard.
			isShowingRuneList = false;

			if (category == RuneSortCategories.All)
			{
				ShowAllRunes();
			}
			else
			{
				runeListPanel.Hide();
			}

			for (int i = 0; i < runeCollectionPanels.Length; i++)
			{
				BaseRuneCollectionSelectionPanel panel = runeCollectionPanels[i];
				if (panel.SortCategory == category)
				{
					panel.Show();
				}
				else
				{
					panel.Hide();
				}
			}
		}

		public void ShowAllRunes()
		{
			currentRuneCollection = new List<RuneVO>();
			var runeService = ServiceRegistry.Get<RuneService>();
			runeService.GetRunes(currentRuneCollection);
			runeListPanel.Show();
			runeListPanel.SetData(currentRuneCollection);
		}

		public void ShowRuneCollection(IList<RuneVO> runeCollection)
		{
			currentRuneCollection = runeCollection;
			isShowingRuneList = true;

			for (int i = 0; i < runeCollectionPanels.Length; i++)
			{
				runeCollectionPanels[i].Hide();
			}

			runeListPanel.Show();
			runeListPanel.SetData(runeCollection);
		}

		void OnSortDirectionChanged(ListSortDirection sortDirection)
		{
			runeListPanel.SortDirection = sortDirection;
		}

		void OnRuneEquippedSuccess(RuneVO rune)
		{
			OnRuneInventoryModified();
		}

		void OnRunePowerUppedSuccess(bool success, RuneVO rune)
		{
			if (success)
				OnRuneInventoryModified();
		}

		void OnRuneInventoryModified()
		{
			var runeService = ServiceRegistry.Get<RuneService>();
			// Refills the current collection object rather than a new one; the list panel copies
			// and re-sorts it in SetData.
			runeService.GetRunes(currentRuneCollection);
			runeListPanel.SetData(currentRuneCollection);
		}
	}
}
