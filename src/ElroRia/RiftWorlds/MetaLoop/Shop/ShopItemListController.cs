/*
 * Lists shop packages in a scroller. Every cell gets the same width, taken from the template
 * cell's RectTransform, and each cell's button is rebound so that a click passes that cell's data
 * item to ButtonClickCallBack.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Balancing.VOs;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class ShopItemListController : ScrollListControllerWithTooltips<ShopPackageConfigurationVO>
    {
        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return CellView.GetComponent<RectTransform>().sizeDelta.x;
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var cellView = (ShopItemView)base.GetCellView(scroller, dataIndex, cellIndex);
            if (ButtonClickCallBack != null)
            {
                var button = cellView.Button;
                // Cells are reused, so old listeners are cleared first; otherwise a click would
                // also fire for data the cell showed earlier. The lambda reads data[dataIndex] at
                // click time.
                button.RemoveAllPressedListeners();
                button.AddPressedListener(() =>
                {
                    ButtonClickCallBack.Invoke(data[dataIndex]);
                });
            }
            return cellView;
        }
    }
}
