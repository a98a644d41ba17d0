/*
 * Displays a hero's equipped runes in slot buttons found among the panel's children, keyed by rune
 * type. Awake gathers and sets up the buttons once. SetHero or RefreshView then pushes the hero's
 * EquippedRunes into the slots by list position and clears any selection. A slot press, from the
 * user or from SelectSlot, selects only that slot and raises OnRuneSlotSelected with its type.
 * While enabled, the panel listens for equip and unequip responses and answers each with a sound
 * and a full re-render from the current hero.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.impl;
using ElroRia.RiftWorlds.MetaLoop.Common.api;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using RuneTypesComparer = ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model.RuneTypesComparer;



namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Runes.RunesControllers
{
    using EquipRuneButton = ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.EquipRuneButton;

    public class HeroRuneInventoryPanel : BaseUI, IHeroProcessor, IRuneSlotProvider
    {

        /// <summary>
        /// Raised with the slot's rune type whenever a slot becomes selected, whether it was
        /// pressed by the user or chosen through SelectSlot.
        /// </summary>
        public GenericAction<RuneTypes> OnRuneSlotSelected;

        /// <summary>
        /// Built once in GatherRuneSlots. Every public method reads it, so none of them may run
        /// before Awake.
        /// </summary>
        private IteratableDictionary<RuneTypes, EquipRuneButton> runeSlots;
        private HeroVO currentHero;

        protected override void Awake()
        {
            base.Awake();
            // Must run before SetInteractionEnabled below, which iterates runeSlots. It also calls
            // Setup on each button, which creates the drag dispatcher that SetDraggingEnabled
            // writes to.
            GatherRuneSlots();

            // By default any slot interaction is enabled. This can be toggled from outside.
            SetInteractionEnabled(isClickingEnabled: true, isDraggingEnabled: true);
        }

        private void OnEnable()
        {
            // Paired with the removals in OnDisable, so a disabled panel doesn't re-render or play
            // sounds for responses.
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().AddListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().AddListener(OnRuneUnequippedSuccess);
        }


        protected override void OnDisable()
        {
            base.OnDisable();
            SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().RemoveListener(OnRuneEquippedSuccess);
            SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().RemoveListener(OnRuneUnequippedSuccess);
        }

        #region Public

        /// <summary>
        /// Applies to every gathered slot. A slot's drag stays off while it holds no rune, even
        /// when isDraggingEnabled is true, because the button combines the flag with rune presence.
        /// </summary>
        public void SetInteractionEnabled(bool isClickingEnabled, bool isDraggingEnabled = true)
        {
            foreach (var runeSlot in runeSlots.GetCachedEnumerator())
            {
                var button = runeSlot.Value;
                button.SetEnabled(isClickingEnabled);
                button.SetDraggingEnabled(isDraggingEnabled);
            }
        }

        /// <summary>
        /// Requires SetHero to have been called. It re-reads EquippedRunes from the current hero,
        /// so it picks up changes made in place on that object.
        /// </summary>
        public void RefreshView() => ShowRunes(currentHero.EquippedRunes);


        public void SetHero(HeroVO hero)
        {
            // This is a reference comparison: passing the same hero again skips rendering, so a
            // redraw after data changes needs RefreshView.
            if (hero != currentHero)
            {
                currentHero = hero;
                ShowRunes(currentHero.EquippedRunes);
            }
        }
        #endregion

        #region Rune Slot Provider
        /// <summary>
        /// A null result means the slot for that type is empty.
        /// </summary>
        public RuneVO GetRune(RuneTypes runeShapeType) => runeSlots[runeShapeType].Rune;

        public bool HasRuneEquipped(RuneTypes runeShapeType) => GetRune(runeShapeType) != null;

        public IHighlightable GetSlot(RuneTypes runeShapeType) => runeSlots[runeShapeType];

        /// <summary>
        /// Goes through the same path as a user press, so OnRuneSlotSelected fires here too.
        /// </summary>
        public void SelectSlot(RuneTypes runeShapeType)
        {
            var slot = runeSlots[runeShapeType];
            OnRuneSlotPressed(slot);
        }

        public void ClearSelection()
        {
            foreach (var runeSlot in runeSlots.GetCachedEnumerator())
                runeSlot.Value.SetSelected(false);

        }


        #endregion

        #region Private
        private void ShowRunes(InternalList<RuneVO> runes)
        {
            // List position decides the slot: entry i goes to the slot whose RuneTypes value is i
            // + 1. For example, runes[0] fills slot type 1 and runes[2] fills slot type 3. A null
            // entry empties its slot.
            for (var i = 0; i < runes.Count; i++)
            {
                var rune = runes[i];
                var runeShape = (RuneTypes)i + 1;
                var slot = runeSlots[runeShape];
                slot.SetRune(rune);
            }

            // Selection is reset
            ClearSelection();
        }


        private void GatherRuneSlots()
        {
            // Collects every EquipRuneButton under this object, including nested ones, so the
            // scene layout defines which slots exist.
            var children = GetComponentsInChildren<EquipRuneButton>();

            runeSlots = new IteratableDictionary<RuneTypes, EquipRuneButton>(RuneTypesComparer.Instance);

            for (int i = 0; i < children.Length; i++)
            {
                var equipRuneButton = children[i];

                equipRuneButton.Setup();
                equipRuneButton.SetSelected(false);

                // Be mindful of scope of the reference.
                equipRuneButton.AddPressedListener(() => OnRuneSlotPressed(equipRuneButton));
                // Keyed by the button's serialized slot type, which is the key ShowRunes, GetRune
                // and SelectSlot look up.
                runeSlots[equipRuneButton.RuneSlotType] = equipRuneButton;
            }
        }

        private void OnRuneSlotPressed(EquipRuneButton equipRuneButton)
        {
            // Clearing first keeps at most one slot selected.
            ClearSelection();
            equipRuneButton.SetSelected(true);
            GenericEventHandlerHelper.Fire(this.OnRuneSlotSelected, equipRuneButton.RuneSlotType); // Event exposed to parent
        }

        private void OnRuneEquippedSuccess(RuneVO rune)
        {
            UIAudioManager.Instance.PlaySound(UISounds.RuneEquipped);

            // The rune argument isn't needed here, because the whole view is re-read from
            // currentHero.EquippedRunes.
            RefreshView();
        }

        private void OnRuneUnequippedSuccess(RuneVO rune)
        {
            UIAudioManager.Instance.PlaySound(UISounds.RuneUnequipped);

            // After response is returned, re-render view
            RefreshView();
        }

        #endregion
    }
}
