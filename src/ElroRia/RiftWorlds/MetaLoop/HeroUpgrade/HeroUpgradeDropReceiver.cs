/*
 * Takes the end of an element drag on this element and reports the dragged hero's id to DropItem.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroUpgradeDropReceiver : BaseUI, IElementDragEndHandler
    {
        public GenericAction<HeroUpgradeDropReceiver, long> DropItem;

        public void OnElementDragEnd(DragEventData dragEventData)
        {
            if (DropItem != null)
            {
                GameObject selectedGameObject = dragEventData.selectedObject;
                // The dragged object must carry a PlayerHeroButton; its Id goes to the handler,
                // with this receiver as the sender.
                PlayerHeroButton button = selectedGameObject.GetComponent<PlayerHeroButton>();
                DropItem.Invoke(this, button.Id);
            }
        }
    }
}
