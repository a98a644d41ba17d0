/*
 * Runs a scrollable bar of hero buttons that the player drags out of the bar to place heroes in
 * the drop phase, and leaves the hero rules to subclasses. Awake finds the scroller and builds the
 * tooltip group. Reset builds the bar once: subclasses fill the list, then the bar is sorted,
 * loaded and given its button states. Register and UnRegister connect the spawn and removal
 * signals and the scroller's drag and click events. Those events are passed on through
 * HeroSelected, StartDrag, UpdateDrag and EndDrag, and a drag only starts if CanSpawnHero allows
 * it.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    using System;
    using System.Collections.Generic;

    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
    using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
    using ElroRia.RiftWorlds.Communication.Helpers;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.Helpers.Pooling;
    using ElroRia.RiftWorlds.MetaLoop.Common;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
    using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
    using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
    using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;

    public abstract class DropHeroScroller : BaseUI
    {
        [SerializeField]
        protected GameObject HeroButtonPrefab;

        /// <summary>
        /// Found in Awake under the child name "HeroesScroll"; Register, UnRegister and all bar
        /// edits depend on it.
        /// </summary>
        private ScrollerWithDragOut HeroesScrollRect;

        /// <summary>
        /// Stays null until the first Reset, and that null is what marks the bar as not yet built.
        /// ResetSelection and UpdateButtonStates check for it, but CancelDrag, RemoveButton and the
        /// id lookup index it directly, so they need Reset to have run.
        /// </summary>
        protected List<PlayerHeroButton> heroButtons;

        [SerializeField]
        private RectTransform tooltipParent;

        /// <summary>
        /// Created in Awake, registered and unregistered along with the other listeners, and
        /// disposed in OnDestroy.
        /// </summary>
        private ToggleTooltipGroup<HeroVO> tooltipGroup;

        /// <summary>
        /// Carries a screen position and the id of the hero being dragged.
        /// </summary>
        public delegate void DropDragEvent(Vector2 at, long heroId);

        public delegate void OnHeroSelected(long heroId);

        public event OnHeroSelected HeroSelected;

        public event DropDragEvent StartDrag;

        public event DropDragEvent UpdateDrag;

        public event DropDragEvent EndDrag;

        protected override void Awake()
        {
            base.Awake();

            this.HeroesScrollRect = this.GetUIComponent<ScrollerWithDragOut>("HeroesScroll");

            // The tooltip prefab is loaded from this path, placed under tooltipParent and anchored
            // to its right.
            var config = new TooltipConfigVO
                             {
                                 PrefabPath = "Prefabs/Tooltips/HeroFullDetailsTooltip",
                                 TooltipParent = this.tooltipParent,
                                 PositionRule = TooltipPositionRules.RelativeToParent,
                                 AnchoredLocation = TooltipLocations.Right
                             };

            this.tooltipGroup = new ToggleTooltipGroup<HeroVO>(config);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Closes any open hero tooltip when the bar is disabled, so none stays on screen while
            // the bar is hidden.
            this.tooltipGroup.HideTooltips(true);
        }

        protected void OnDestroy()
        {
            this.tooltipGroup.Dispose();
        }

        /// <summary>
        /// Only the first call builds anything; later calls do nothing because heroButtons is
        /// already set.
        /// </summary>
        public void Reset()
        {
            this.PopulateInitialState();
        }

        private void PopulateInitialState()
        {
            if (this.heroButtons == null)
            {
                this.heroButtons = new List<PlayerHeroButton>();
                // The list exists and is empty before PopulateHeroes runs, so subclasses can fill
                // it through AddButton. The bar is then sorted and loaded, and only after that are
                // per-button states applied.
                this.PopulateHeroes();
                this.PopulateBarWithButtons();
                this.UpdateButtonStates();
            }
        }

        /// <summary>
        /// Asked at the start of every drag; false refuses the drag and shows an information popup.
        /// </summary>
        protected abstract bool CanSpawnHero(long heroId);

        protected abstract void PopulateHeroes();

        protected abstract void OnHeroRemoved(HeroIdVO vo);

        protected abstract void HeroesSpawned(InternalList<SpawnZoneVO> heroes);

        /// <summary>
        /// C# event subscriptions stack, so calling this twice without UnRegister in between makes
        /// each scroller handler run twice.
        /// </summary>
        public virtual void Register()
        {
            this.tooltipGroup.Register();

            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(this.OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(this.OnHeroRemoved);

            this.HeroesScrollRect.BeginDrag += this.OnDragHeroBeginDrag;
            this.HeroesScrollRect.Drag += this.OnDragHeroDoDrag;
            this.HeroesScrollRect.EndDrag += this.OnDragHeroEndDrag;
            this.HeroesScrollRect.Click += this.OnHeroSelectorClicked;
        }

        public virtual void UnRegister()
        {
            this.tooltipGroup.UnRegister();

            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().RemoveListener(this.OnHeroesSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().RemoveListener(this.OnHeroRemoved);

            this.HeroesScrollRect.BeginDrag -= this.OnDragHeroBeginDrag;
            this.HeroesScrollRect.Drag -= this.OnDragHeroDoDrag;
            this.HeroesScrollRect.EndDrag -= this.OnDragHeroEndDrag;
            this.HeroesScrollRect.Click -= this.OnHeroSelectorClicked;
        }

        public void ResetSelection()
        {
            if (this.heroButtons != null)
            {
                // Uses the same -1 id that PopulateBarWithButtons passes after rebuilding the bar.
                RadioButtonSelection.Select(this.heroButtons, -1);
            }
        }

        protected void AddButton(PlayerHeroButton button)
        {
            this.heroButtons.Add(button);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to style each button, and UpdateButtonStates
        /// calls it for every button.
        /// </summary>
        protected virtual void UpdateButtonState(PlayerHeroButton heroButton)
        {
        }

        /// <summary>
        /// Selects the last entry of the spawned list through HeroSelectSignal (for three spawned
        /// heroes, index 2). It then closes tooltips and hands the list to the subclass.
        /// </summary>
        private void OnHeroesSpawned(InternalList<SpawnZoneVO> heroes)
        {
            if (heroes.Count > 0)
            {
                SignalRegistry<int>.Get<HeroSelectSignal>().Dispatch(heroes[heroes.Count - 1].InGameId);
            }

            this.tooltipGroup.HideTooltips(false);

            this.HeroesSpawned(heroes);
        }

        /// <summary>
        /// Linear search that returns the index of the first button with a matching Id, or -1 if
        /// none matches.
        /// </summary>
        private int GetHeroButtonIndexById(long heroId)
        {
            for (var i = 0; i < this.heroButtons.Count; i++)
            {
                var heroButton = this.heroButtons[i];
                if (heroButton.Id == heroId)
                {
                    return i;
                }
            }

            return -1;
        }

        protected void PopulateBarWithButtons()
        {
            // Clears the scroller first so that rebuilding does not add any button twice.
            this.HeroesScrollRect.RemoveAllElements();

            // The arguments are swapped in the comparison, so the buttons end up in the reverse of
            // PlayerHeroButton's own CompareTo order.
            this.heroButtons.Sort((x, y) => y.CompareTo(x));

            for (var i = 0; i < this.heroButtons.Count; i++)
            {
                // Each button needs a DragElement component, because that component is what the
                // scroller holds.
                var element = this.heroButtons[i].GetComponent<DragElement>();
                this.HeroesScrollRect.AddElement(element);
            }

            RadioButtonSelection.Select(this.heroButtons, -1);

            // The tooltip group is rebuilt from the scroller's children, so this must run after
            // the AddElement loop or the new buttons would have no tooltips.
            this.tooltipGroup.HideTooltips(false);
            this.tooltipGroup.ClearElements();
            this.tooltipGroup.AddElementsInParent(HeroesScrollRect.transform);
        }

        protected void UpdateButtonStates()
        {
            if (this.heroButtons != null)
            {
                for (var i = 0; i < this.heroButtons.Count; i++)
                {
                    this.UpdateButtonState(this.heroButtons[i]);
                }
            }
        }

        /// <summary>
        /// Ids that match no button are ignored.
        /// </summary>
        private void MarkDraggingHeroButtonInHeroBar(long heroId, bool dragging)
        {
            var index = this.GetHeroButtonIndexById(heroId);
            if (index >= 0)
            {
                this.MarkDraggingHeroButtonInHeroBar(this.heroButtons[index], dragging);
            }
        }

        private void MarkDraggingHeroButtonInHeroBar(PlayerHeroButton button, bool dragging)
        {
            button.SetSemitransparent(dragging);
        }

        private void OnHeroSelectorClicked(long heroId)
        {
            RadioButtonSelection.Select(this.heroButtons, heroId);

            // The button is first selected radio-style, and only then are listeners told about the
            // choice.
            this.HeroSelected((int)heroId);
        }

        private void OnDragHeroBeginDrag(DragEventData dragEventData)
        {
            var heroId = dragEventData.Id;
            var result = this.CanSpawnHero(heroId);

            if (result)
            {
                this.MarkDraggingHeroButtonInHeroBar(heroId, true);

                // Passes the point where the press began, while the later drag updates and the
                // drag end pass the pointer's current position.
                this.StartDrag(dragEventData.PointerEventData.pressPosition, dragEventData.Id);
            }
            else
            {
                // The drag is refused and an information popup is shown; no drag events are
                // raised.
                SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>()
                    .Dispatch(new PopupDataVO { Title = "messagebox_title_information", Text = "tutorial_nomana_message_1" });
            }
        }

        private void OnDragHeroDoDrag(DragEventData dragEventData)
        {
            this.UpdateDrag(dragEventData.PointerEventData.position, dragEventData.Id);
        }

        private void OnDragHeroEndDrag(DragEventData dragEventData)
        {
            // Restores the button's opacity even if the drag was refused at the start; in that
            // case the call changes nothing.
            this.MarkDraggingHeroButtonInHeroBar(dragEventData.Id, false);

            this.EndDrag(dragEventData.PointerEventData.position, dragEventData.Id);
        }

        private void RemoveAllButtons()
        {
            // Walks backwards because RemoveButton removes items from this same list, which keeps
            // the remaining indices valid.
            for (var i = this.heroButtons.Count - 1; i >= 0; i--)
            {
                this.RemoveButton(this.heroButtons[i]);
            }

            this.heroButtons.Clear();
        }

        protected void RemoveButton(long heroId)
        {
            var index = this.GetHeroButtonIndexById(heroId);
            if (index >= 0)
            {
                this.RemoveButton(this.heroButtons[index]);
            }
        }

        /// <summary>
        /// Removes the button from the list and from the scroller, then returns it to the pool with
        /// Recycle.
        /// </summary>
        protected void RemoveButton(PlayerHeroButton heroButton)
        {
            this.heroButtons.Remove(heroButton);

            this.HeroesScrollRect.RemoveElement(heroButton.GetComponent<DragElement>());
            heroButton.Recycle();
        }

        /// <summary>
        /// Makes every button opaque again but raises no EndDrag.
        /// </summary>
        public void CancelDrag()
        {
            for (var i = 0; i < this.heroButtons.Count; i++)
            {
                this.MarkDraggingHeroButtonInHeroBar(this.heroButtons[i], false);
            }
        }
    }
}
