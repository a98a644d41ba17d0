/*
 * Runs a popup message box whose title, text, buttons and entry animation come from a
 * MessageBoxContext. The type chooses between Yes/No buttons, a single OK button, or OK with a
 * cleared input field. The appearance chooses a scale punch, a rotate-in or a shake. Pressing a
 * button closes the popup and then reports the result twice: once to the context's optional
 * callback, together with the input field text, and once as a signal. Yes and OK both report Ok.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Shop
{
    public class MessageBoxPopupDialog : PopupWithClose
    {
        private BaseLabel titleLabel;
        private BaseLabel messageText;
        private BaseButton yesButton;
        private BaseButton noButton;
        private BaseButton okButton;
        private Transform background;
        private ValidatedInputField validatedInputField;

        protected override void SetupDialog()
        {
            base.SetupDialog();
            titleLabel = GetUIComponent<BaseLabel>("UICanvas/Background/TitleText");
            messageText = GetUIComponent<BaseLabel>("UICanvas/Background/MainPanel/MessageText");
            yesButton = GetUIComponent<BaseButton>("UICanvas/Background/YesButton");
            noButton = GetUIComponent<BaseButton>("UICanvas/Background/NoButton");
            okButton = GetUIComponent<BaseButton>("UICanvas/Background/OkButton");
            background = GetUIComponent<Transform>("UICanvas/Background");
            validatedInputField = GetUIComponent<ValidatedInputField>("UICanvas/Background/MainPanel/InputField");
        }

        /// <summary>
        /// Empty overrides: this popup does not register or unregister any core listeners.
        /// </summary>
        protected override void RegisterCore()
        {
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            // The yes button reports the same Ok result as the OK button.
            yesButton.AddPressedListener(OnPressedOk);
            noButton.AddPressedListener(OnPressedNo);
            okButton.AddPressedListener(OnPressedOk);
        }

        protected override void UnRegisterCore()
        {
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            // Removes every pressed listener on the buttons, not just the ones added in
            // RegisterView.
            yesButton.RemoveAllPressedListeners();
            noButton.RemoveAllPressedListeners();
            okButton.RemoveAllPressedListeners();
        }

        protected override void InitializeViewFromCore()
        {
            MessageBoxContext context = GetContext<MessageBoxContext>();

            titleLabel.SetLabel(context.TitleLoca);
            messageText.SetLabel(context.MessageLoca);


            // A type not handled here leaves the visibility from the previous showing unchanged.
            switch (context.MessageBoxType)
            {
                case MessageBoxTypes.YesNo:
                    yesButton.SetVisible(true);
                    noButton.SetVisible(true);
                    okButton.SetVisible(false);
                    validatedInputField.SetVisible(false);
                    break;

                case MessageBoxTypes.OkOnly:
                    yesButton.SetVisible(false);
                    noButton.SetVisible(false);
                    okButton.SetVisible(true);
                    validatedInputField.SetVisible(false);
                    break;

                case MessageBoxTypes.OkWithInputField:
                    yesButton.SetVisible(false);
                    noButton.SetVisible(false);
                    okButton.SetVisible(true);
                    validatedInputField.SetVisible(true);
                    // Clearing the input keeps text from an earlier showing out of the next
                    // result.
                    validatedInputField.Text = string.Empty;
                    break;

            }

            MoveIn();
        }

        private void MoveIn()
        {
            // Finishing any running tween first means a new animation starts from the finished
            // pose rather than from partway through the old one.
            background.transform.DOComplete();
            MessageBoxContext context = GetContext<MessageBoxContext>();
            switch (context.MessageBoxAppearance)
            {
                case MessageBoxAppearances.Scale:
                    background.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0), 0.4f, 3, 1);
                    break;
                case MessageBoxAppearances.Rotate:
                    // With From, the panel starts turned -15 degrees about z and rotates back to
                    // its current rotation.
                    background.transform.DORotate(new Vector3(0, 0, -15), 0.36f).From();
                    break;
                case MessageBoxAppearances.Shake:
                    background.transform.DOPunchRotation(new Vector3(0, 0, 10), 0.34f, 10, 1);
                    break;
            }
        }

        private void OnPressedOk()
        {
            // The popup is closed before the result is sent, so listeners run after it has already
            // closed.
            Close();
            SendResult(MessageBoxResultActionTypes.Ok);
        }

        public void OnPressedNo()
        {
            Close();
            SendResult(MessageBoxResultActionTypes.No);
        }

        private void SendResult(MessageBoxResultActionTypes result)
        {
            MessageBoxContext context = GetContext<MessageBoxContext>();

            if (context.OnResultAction != null)
            {
                // The input field text is sent for every type, even when the field was hidden.
                var resultContext = new MessageBoxResultContext(result, validatedInputField.Text);
                context.OnResultAction(resultContext);
            }

            SignalRegistry<MessageBoxResultActionTypes>.Get<MessageBoxResultActionSignal>().Dispatch(result);
        }
    }
}
