/*
 * Builds the rune list grouped by shape. It makes one entry for every RuneTypes value except
 * RUNE_TYPES_ALL_ACTIVE, and each entry holds the runes the rune service returns through a filter
 * for that shape. Awake connects the list controller's button callback to the press handler.
 * UpdateViewData rebuilds and sorts the entries and then hands them to that controller. Pressing
 * an entry that has runes dispatches the notification-count reset signal for that shape, plays the
 * select sound, selects the entry and passes its rune collection to OnRuneCollectionUpdated
 * listeners.
 */
using System.Collections.Generic;
using System.Linq;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.VOs;
using ElroRia.RiftWorlds.MetaLoop.Runes;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.Audio;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.Filtering;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    public class RuneShapeListPanel : BaseRuneCollectionSelectionPanel
    {
        RuneShapeListController runeShapeListController;

        public RuneShapeListPanel()
        {
        }

        public override RuneSortCategories SortCategory
        {
            get
            {
                return RuneSortCategories.Shape;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // The controller is found under the child path ScrollRect/Controller. The callback is
            // set here so that item presses can reach OnRuneShapeItemPressed.
            runeShapeListController = GetUIComponent<RuneShapeListController>("ScrollRect/Controller");
            runeShapeListController.ButtonClickCallBack = new GenericAction<RuneShapeItemVO>(OnRuneShapeItemPressed);
        }

        protected override void UpdateViewData()
        {
            var runeService = ServiceRegistry.Get<RuneService>();
            // Every defined RuneTypes value is enumerated, so a new enum member becomes a new list
            // entry without changes here.
            var runeTypes = (RuneTypes[]) System.Enum.GetValues(typeof(RuneTypes));
            var items = new List<RuneShapeItemVO>(runeTypes.Length);
            for (int i = 0; i < runeTypes.Length; i++)
            {
                RuneTypes runeShapeType = runeTypes[i];
                // RUNE_TYPES_ALL_ACTIVE gets no entry of its own.
                if(runeShapeType == RuneTypes.RUNE_TYPES_ALL_ACTIVE)
                    continue;
                // Each shape gets its own FilteredList with one RuneShapeFilter. GetRunes fills
                // it, so the service is called once per shape.
                GeneralUtilities.Filtering.FilteredList<RuneVO> runeCollection = new GeneralUtilities.Filtering.FilteredList<RuneVO>();
                runeCollection.Filter.AddFilter(new RuneShapeFilter(runeShapeType));
                runeService.GetRunes(runeCollection);
                items.Add(new RuneShapeItemVO(runeShapeType, runeCollection));
            }
            // The entries are ordered by RuneShapeItemVO's default comparison.
            items.Sort();
            runeShapeListController.UpdateData(items);
        }

        void OnRuneShapeItemPressed(RuneShapeItemVO runeShapeItem)
        {
            // Pressing an entry with no runes does nothing: no signal, sound, selection or event.
            if (runeShapeItem.RuneAmount == 0) return;

            ((Signal<int, IList<RuneVO>>) SignalRegistry<int, IList<RuneVO>>.Get<ResetRuneNotificationCountForTypeSignal>())
                .Dispatch((int) runeShapeItem.RuneShapeType, runeShapeItem.RuneCollection);
            UIAudioManager.Instance.PlaySound(UISounds.Select);

            runeShapeListController.SelectItem(runeShapeItem);

            GenericEventHandlerHelper.Fire(OnRuneCollectionUpdated, runeShapeItem.RuneCollection);
        }
    }
}
