/*
 * Builds the Set selection view: one item per configured rune set, each holding a filtered list of
 * the player's runes in that set. UpdateViewData rebuilds the list, and it also runs whenever the
 * rune inventory changes while the panel is enabled. Pressing a set that has runes clears that
 * set's notification count, plays a sound, marks the item selected and raises
 * OnRuneCollectionUpdated with the set's runes, which the inventory panel then shows in its rune
 * list.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.GeneralUtilities.Filtering;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Filtering;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Sorting;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    public class RuneSetListPanel : BaseRuneCollectionSelectionPanel
    {
        public override RuneSortCategories SortCategory
        {
            get
            {
                return RuneSortCategories.Set;
            }
        }

        RuneSetListController runeSetListController;

        protected override void Awake()
        {
            base.Awake();
            runeSetListController = GetUIComponent<RuneSetListController>("ScrollRect/Controller");
        }

        /// <summary>
        /// Subscribed only while enabled, so a disabled panel does not rebuild on inventory
        /// changes.
        /// </summary>
        void OnEnable()
        {
            SignalRegistry.Get<RuneInventoryModifiedSignal>().AddListener(UpdateViewData);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            SignalRegistry.Get<RuneInventoryModifiedSignal>().RemoveListener(UpdateViewData);
        }

        protected override void UpdateViewData()
        {
            runeSetListController.ButtonClickCallBack = OnRuneSetItemPressed;

            List<RuneSetItem> runeSetList = new List<RuneSetItem>();
            var runeSetVOs = ServiceRegistry.Get<RuneSetConfigurationService>().GetRuneSetVOs();

            for (int i = 0; i < runeSetVOs.Count; i++)
            {
                RuneSetVO runeSetVO = runeSetVOs[i];

                // A new collection is queried for each set on every rebuild, so items never share
                // lists with an earlier build.
                FilteredList<RuneVO> runeCollection = GetRuneCollection(runeSetVO.Id);

                RuneSetItem runeSetItem = new RuneSetItem(runeSetVO.Id, runeCollection);

                runeSetList.Add(runeSetItem);
            }

            // Ordered by RuneSetItem's own comparison, not by configuration order.
            runeSetList.Sort();
            runeSetListController.UpdateData(runeSetList);
        }

        void OnRuneSetItemPressed(RuneSetItem runeSet)
        {
            // Sets without runes ignore presses: no selection, sound or event.
            if (runeSet.NumberOfRunesInSet == 0)
                return;

            SignalRegistry<int, IList<RuneVO>>.Get<ResetRuneNotificationCountForSetSignal>().Dispatch(runeSet.RuneSetId, runeSet.RuneCollection);            
            UIAudioManager.Instance.PlaySound(UISounds.Select);
            var runSetId = runeSet.RuneSetId;
            Log.Info(LogCategory.Game, 1, $"RuneSet pressed={runSetId})");
            runeSetListController.SelectItem(runeSet);
            // Hands over the item's own filtered list, so a later refill of it by the receiver
            // keeps only this set's runes.
            GenericEventHandlerHelper.Fire(OnRuneCollectionUpdated, runeSet.RuneCollection);
        }

        FilteredList<RuneVO> GetRuneCollection(int setId)
        {

            FilteredList<RuneVO> runeCollection = new FilteredList<RuneVO>();
            // The set filter and level sort are configured before the list is handed to GetRunes,
            // which fills it.
            runeCollection.Filter.AddFilter(new RuneSetFilter(setId));

            RuneService runeService = ServiceRegistry.Get<RuneService>();

            runeCollection.Sort(new RuneSortByLevel(), true);

            runeService.GetRunes(runeCollection);

            return runeCollection;
        }
    }
}
