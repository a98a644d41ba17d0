/*
 * Lays out one chest slot cell per configured slot, spread evenly across this panel's width, and
 * later pushes each inventory slot into the cell at the same index. Cells are spawned once in
 * Awake from a prefab, so the cell count is whatever ChestConfigurationService reports at that
 * moment. UpdateData only refreshes the existing cells and expects no more slots than cells.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Models;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox
{
    public class ChestSlotsPanelController : BaseUI
    {
        private const string prefabPath = "Prefabs/MetaLoop/RewardInbox/ChestCell";

        private List<ChestSlotController> cellViews;

        public ChestSlotsPanelController()
        {
            
        }

        protected override void Awake()
        {
            base.Awake();
            CreateCells();
        }

        private void CreateCells()
        {
            var chestConfigurationService = ServiceRegistry.Get<ChestConfigurationService>();
            var slotCount = chestConfigurationService.GetChestSlotAmount();

            var contentRect = GetComponent<RectTransform>();
            var containerWidth = contentRect.sizeDelta.x;

            cellViews = new List<ChestSlotController>();

            var template = ResourceManager.Get<GameObject>(prefabPath);
            var cellWidth = template.GetComponent<RectTransform>().sizeDelta.x;
            // The width left over after the cells is shared between the gaps, so the first cell
            // sits at x 0 and the last at container width minus cell width. For example, 600 wide
            // with 100-wide cells and 4 slots gives spacing (600 - 400) / 3 = 66.67 and positions
            // 0, 166.67, 333.33 and 500.
            var spacing = (containerWidth - cellWidth * slotCount) / (slotCount - 1f);
            var position = new Vector2(0, 0);

            for (int i = 0; i < slotCount; i++)
            {
                var instance = template.Spawn();
                // Passing false keeps the prefab's local layout, so the anchoredPosition set next
                // is in panel space.
                instance.transform.SetParent(transform, false);
                instance.GetComponent<RectTransform>().anchoredPosition = position;
                position.x += cellWidth + spacing;

                cellViews.Add(instance.GetComponent<ChestSlotController>());
            }
        }

        public virtual void UpdateData(ChestInventory chestInventory)
        {
            var slots = chestInventory.GetSlots();

            for (int i = 0; i < slots.Count; i++)
            {
                cellViews[i].UpdateView(slots[i]);
            }
        }
    }
}
