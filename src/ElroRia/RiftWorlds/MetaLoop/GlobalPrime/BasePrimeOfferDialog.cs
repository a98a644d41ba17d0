/*
 * Base popup for a prime offer that shows a title, a countdown timer and a message, with close and
 * buy buttons. SetupDialog resolves the shared child elements by path, RegisterView and
 * RegisterCore attach button and signal listeners that the matching UnRegister methods remove, and
 * InitializeView moves the bottom bar onto the bottomBarPosition object. Subclasses set primeType,
 * shopSource and bottomBarPosition, and the dialog closes itself when its prime type is
 * deactivated.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Elements;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.PrimeEvent.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tracking;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.GlobalPrime
{
	public class BasePrimeOfferDialog : BasePopup
	{
		protected BaseLabel titleLabel;

		protected BasePrimeTimerLabel timerLabel;

		protected BaseLabel messageLabel;

		private BaseButton closeButton;

		private BaseButton buyButton;

		protected GameObject bottomBarPosition;

		protected GameObject bottomBar;

		protected PrimeTypes primeType;

		protected ShopSources shopSource;

		protected override void SetupDialog()
		{
			base.SetupDialog();
			titleLabel = GetUIComponent<BaseLabel>("UICanvas/Background/GlobalPrimeShared/TitleLabel");
			timerLabel = GetUIComponent<BasePrimeTimerLabel>("UICanvas/Background/GlobalPrimeShared/TimerLabel");
			messageLabel = GetUIComponent<BaseLabel>("UICanvas/Background/GlobalPrimeShared/BottomBar/MessageLabel");
			closeButton = GetUIComponent<BaseButton>("UICanvas/Background/GlobalPrimeShared/CloseButton");
			buyButton = GetUIComponent<BaseButton>("UICanvas/Background/GlobalPrimeShared/BottomBar/BuyButton");
			bottomBar = GetGameObject("UICanvas/Background/GlobalPrimeShared/BottomBar");
		}

		protected override void RegisterView()
		{
			closeButton.AddPressedListener(OnPressedClose);
			buyButton.AddPressedListener(OnPressedBuy);
		}

		protected override void RegisterCore()
		{
			// The timer binds to primeType at this point, so primeType must be set before
			// RegisterCore runs.
			timerLabel.Register(primeType);
			SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().AddListener(OnPrimeDeactivated);
		}

		protected override void UnRegisterView()
		{
			closeButton.RemoveAllPressedListeners();
			buyButton.RemoveAllPressedListeners();
		}

		protected override void UnRegisterCore()
		{
			timerLabel.UnRegister();
			SignalRegistry<PrimeTypes>.Get<PrimeDeactivatedSignal>().RemoveListener(OnPrimeDeactivated);
		}

		protected override void InitializeView()
		{
			// Copies the world position of the anchor object, so the bottom bar lands on it
			// whatever their parents are.
			bottomBar.transform.position = bottomBarPosition.transform.position;
		}

		protected void OnPressedClose()
		{
			Close();
		}

		private void OnPressedBuy()
		{
			// The popup closes before the shop dialog is requested, and the shop opens with a
			// premium currency context.
			Close();
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.Shop, new CurrencyTypeContext(ResourceTypes.Premium));
			// The store type comes from the payments model, looked up by the payment service's
			// active store id, and is tracked together with shopSource cast to its integer value.
			global::Elroria.Core.Tracking.StoreType storeType = ModelRegistry.Get<RiftWorldsClient.Payments.Model.PaymentsModel>().GetStoreType(global::Core.Modularity.GetService<global::Core.Payment.IPaymentService>().ActiveStoreId);
			TrackingEventHelper.TrackGamePaymentShopClick((int)shopSource, storeType);
		}

		protected virtual void OnPrimeDeactivated(PrimeTypes primeType)
		{
			if (this.primeType == primeType)
			{
				OnPressedClose();
			}
		}
	}
}
