/*
 * A three-button difficulty picker (Easy, Normal, Hard) for PvE adventure zones. Each button is
 * enabled only when the current PvE world's zone for that difficulty is unlocked, and locked
 * buttons get a tap-and-hold tooltip carrying the zone. A player press goes through
 * OnDifficultySelected, which updates the selection and raises OnDifficultyChanged.
 * SelectDifficulty instead lets the owner set the selection without raising the event.
 * RegisterView and UnRegisterView must be called in pairs, since the first adds press listeners
 * and the second removes them.
 */
using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.LevelList
{
    public class PvEDifficultyController : BaseUI
    {
        /// <summary>
        /// Holds the enum's default value until SelectDifficulty or a button press sets it.
        /// </summary>
        private PvEDifficulties currentDifficulty;

        public GenericAction<PvEDifficulties> OnDifficultyChanged;
        private Dictionary<PvEDifficulties, CheckButton> difficultyButtons;
        private TapAndHoldTooltipGroup<IPvEAdventureZoneEntity> tooltips;

        protected override void Awake()
        {
            base.Awake();

            difficultyButtons = new Dictionary<PvEDifficulties, CheckButton>
            {
                {PvEDifficulties.Easy, GetUIComponent<CheckButton>("EasyButton")},
                {PvEDifficulties.Normal, GetUIComponent<CheckButton>("NormalButton")},
                {PvEDifficulties.Hard, GetUIComponent<CheckButton>("HardButton")}
            };

            var config = new TooltipConfigVO
            {
                AnchoredLocation = TooltipLocations.Below, 
                PositionRule = TooltipPositionRules.RelativeToElement,
                PrefabPath = "Prefabs/Tooltips/DifficultyLockedTooltip"
            };

            tooltips = new TapAndHoldTooltipGroup<IPvEAdventureZoneEntity>(config);
        }

        public void RegisterView()
        {
            // Each iteration gets its own difficulty variable, so every lambda selects its own
            // button's value rather than the last one.
            foreach (var (difficulty, difficultyButton) in difficultyButtons)
            {
                difficultyButton.AddPressedListener(() => OnDifficultySelected(difficulty));
            }

            tooltips.Register();
        }

        /// <summary>
        /// RegisterView adds a new lambda on each call, so calling it twice without this in between
        /// would run the selection twice per press.
        /// </summary>
        public void UnRegisterView()
        {
            foreach (var difficultyButton in difficultyButtons.Values)
            {
                difficultyButton.RemoveAllPressedListeners();
            }
            
            tooltips.UnRegister();
        }

        public void InitializeViewFromCore()
        {
            RefreshDifficultyView();
        }

        public void SelectDifficulty(PvEDifficulties newDifficulty)
        {
            currentDifficulty = newDifficulty;
            RefreshDifficultyView();
        }

        /// <summary>
        /// The view is refreshed before the event fires, so listeners see the picker already
        /// showing the new choice.
        /// </summary>
        private void OnDifficultySelected(PvEDifficulties newDifficulty)
        {
            SelectDifficulty(newDifficulty);
            OnDifficultyChanged?.Invoke(newDifficulty);
        }

        /// <summary>
        /// Both passes rebuild every button's state from scratch rather than updating only the
        /// changed button.
        /// </summary>
        private void RefreshDifficultyView()
        {
            UpdateDifficultyButtonSelected();
            UpdateDifficultyButtonEnabled();
        }

        private void UpdateDifficultyButtonSelected()
        {
            foreach (var (difficulty, difficultyButton) in difficultyButtons)
            {
                difficultyButton.SetSelected(difficulty == currentDifficulty);
            }
        }

        private void UpdateDifficultyButtonEnabled()
        {
            // The group is cleared first so it ends up holding only the currently locked buttons.
            // A zone unlocked since the last refresh then loses its tooltip.
            tooltips.ClearElements();

            var pveProgressService = ServiceRegistry.Get<PvEProgressService>();
            var pvEWorld = pveProgressService.GetCurrentPvEWorld();

            foreach (var (difficulty, difficultyButton) in difficultyButtons)
            {
                var zone = pvEWorld.GetZone(difficulty);
                difficultyButton.SetEnabled(zone.Unlocked);
                // Every button's tooltip element gets its zone as context, but only locked ones
                // are added to the tooltip group below.
                var tooltipElement = difficultyButton.gameObject.RequireComponent<PvEZoneEntityTooltipElement>();
                tooltipElement.TooltipContext = zone;

                if (zone.Unlocked == false)
                {
                    tooltips.AddElement(tooltipElement);
                }
            }
        }
    }
}
