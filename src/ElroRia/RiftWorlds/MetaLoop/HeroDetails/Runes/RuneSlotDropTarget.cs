using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.MetaLoop.Runes.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    /// <summary>
    /// Makes an empty rune slot of the shown hero take a rune dragged from the player's runes: a rune of
    /// the slot's shape lights the slot up while over it, and dropping it there asks for the equip's
    /// confirmation.
    /// </summary>
    [RequireComponent(typeof(EquipRuneButton))]
    public class RuneSlotDropTarget : MonoBehaviour, IDropTarget<RuneEventData>, IHeroProcessor
    {
        private HeroVO hero;

        public void SetHero(HeroVO hero)
        {
            this.hero = hero;
        }

        public bool Accepts(RuneEventData eventData)
        {
            EquipRuneButton slot = GetComponent<EquipRuneButton>();
            return !eventData.IsEquipped && eventData.Rune.Type == (int)slot.RuneSlotType && !slot.HaveRune;
        }

        public void Enter(RuneEventData eventData)
        {
            GetComponent<EquipRuneButton>().Highlight();
        }

        public void Exit(RuneEventData eventData)
        {
            GetComponent<EquipRuneButton>().RemoveHighlight();
        }

        public void Drop(RuneEventData eventData)
        {
            RuneOperationContext context = new RuneOperationContext(hero.Id, eventData.Rune.RuneId, RuneOperationType.Equip, null, -1);
            SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.RuneEquipmentConfirmationPopup, context);
        }
    }
}
