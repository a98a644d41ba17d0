/*
 * Base for in-game store cells in a scroll list. UpdateView stores the item, asks the subclass for
 * the price through GetCost, and shows that price on the buy button with the matching currency
 * icon. Subclasses decide what a press does in OnPressedButton. The listener is attached in
 * OnEnable and cleared in OnDisable, so enabling the cell again does not stack listeners.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.InGameStore.Entity;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Shop.InGameStore
{
    public abstract class BaseInGameStoreItemView : 
        ScrollListCellView<IInGameStoreItem>
    {
        protected BaseButton buyButton;
        protected BaseLabel buyButtonLabel;
        protected CurrencyIcon buttonIcon;

        protected IInGameStoreItem storeItem;

        protected override void Awake()
        {
            base.Awake();
            buyButton = GetUIComponent<BaseButton>("Background/CurrencyButton");
            buyButtonLabel = GetUIComponent<BaseLabel>("Background/CurrencyButton/CostText");
            buttonIcon = GetUIComponent<CurrencyIcon>("Background/CurrencyButton/Icon");
        }

        public override void UpdateView(IInGameStoreItem storeItem)
        {
            this.storeItem = storeItem;

            var cost = GetCost();
            int currencyAmount;
            
            // Hard currency wins whenever its amount is above zero; otherwise the soft amount is
            // shown, even when it is also zero. For example, hard 0 and soft 500 shows the soft
            // icon with 500, while hard 10 and soft 500 shows the hard icon with 10.
            if (cost.Currency.HardCurrencyAmount > 0)
            {
                buttonIcon.ShowHardCurrency();
                currencyAmount = cost.Currency.HardCurrencyAmount;
            }
            else
            {
                buttonIcon.ShowSoftCurrency();
                currencyAmount = cost.Currency.SoftCurrencyAmount;    
            }
            buyButtonLabel.SetLabel(currencyAmount.ToString());
        }

        protected void OnEnable()
        {
            buyButton.AddPressedListener(OnPressedButton);
        }

        protected override void OnDisable()
        {
            buyButton.RemoveAllPressedListeners();
        }

        protected abstract void OnPressedButton();

        /// <summary>
        /// Returns a new CostVO by default; subclasses override this to price their item.
        /// </summary>
        protected virtual CostVO GetCost()
        {
            return new CostVO();
        }
    }
}
