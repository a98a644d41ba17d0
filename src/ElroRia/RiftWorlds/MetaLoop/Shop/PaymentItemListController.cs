/*
 * Lists payment packages. Every row has the width of the shared CellView prefab, and each cell's
 * button is rewired so that a press passes that row's package to ButtonClickCallBack.
 */
using Core.Payment;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class PaymentItemListController : ScrollListController<GamePaymentPackage>
    {
        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // One width for all rows; dataIndex is not used.
            return ((Component)CellView).GetComponent<RectTransform>().sizeDelta.x;
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var view = (PaymentItemShopView)base.GetCellView(scroller, dataIndex, cellIndex);

            // Without a callback the button is left untouched, including any listeners it already
            // has.
            if (ButtonClickCallBack != null)
            {
                var button = view.Button;
                // Clears earlier handlers first, so a view that has been handed out before fires
                // only the binding for its current row.
                button.RemoveAllPressedListeners();
                // Captures dataIndex and reads data when pressed, so the entry at that index at
                // press time is passed.
                button.AddPressedListener(() => ButtonClickCallBack(data[dataIndex]));
            }
            return view;
        }
    }
}
