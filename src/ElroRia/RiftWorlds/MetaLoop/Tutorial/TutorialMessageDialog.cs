/*
 * Shows tutorial speech messages in one of two character panels and reports their closing to the
 * tutorial through the TUTORIALMESSAGEBOX_CLOSED hook. SetMessage picks the panel by side and uses
 * the message type to decide whether a full-screen background blocks input and allows closing by
 * click. It can also defer showing the panel with a timed action. Close and each new message bump
 * messageVersion, which the deferred callback checks so an old timer cannot reveal an outdated
 * message. TutorialMessageDialogPanel fills in the character sprite, localized name and text.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial
{
    public class TutorialMessageDialog : AbstractUIView
    {
        [HideInInspector]
        public bool IsOpen;

        private Image catchAllBackground;
        private BaseButton closeButtonBackground;

        private TutorialMessageDialogPanel leftPanel;
        private TutorialMessageDialogPanel rightPanel;

        private bool canBeClosedByClick;
        private bool preserveVisiblility;
        /// <summary>
        /// Suppose a message is set with a 2 second delay when this is 4. If Close or another
        /// SetMessage raises it to 5 before the timer fires, the callback does nothing.
        /// </summary>
        private int messageVersion;

        protected override void SetupDialog()
        {
            base.SetupDialog();

            catchAllBackground = this.GetUIComponent<Image>("UICanvas/CatchAllBackground");
            // Same object as catchAllBackground, so a click anywhere on the blocking background
            // goes to OnPressedClose.
            closeButtonBackground = this.GetUIComponent<BaseButton>("UICanvas/CatchAllBackground");

            leftPanel = GetUIComponent<TutorialMessageDialogPanel>("UICanvas/LeftElements");
            rightPanel = GetUIComponent<TutorialMessageDialogPanel>("UICanvas/RightElements");
        }

        public override void Open()
        {
            base.Open();
            IsOpen = true;
        }
        
        public override void Close()
        {
            base.Close();
            IsOpen = false;
            messageVersion++;
        }

        protected override void RegisterView()
        {
            closeButtonBackground.AddPressedListener(OnPressedClose);
            catchAllBackground.raycastTarget = true;

            RegisterPanel(leftPanel);
            RegisterPanel(rightPanel);
        }

        private void RegisterPanel(TutorialMessageDialogPanel panel)
        {
            panel.CloseButton.AddPressedListener(OnPressedClose);
            panel.SetRaycastTarget(true);
        }

        protected override void UnRegisterView()
        {
            closeButtonBackground.RemoveAllPressedListeners();

            UnRegisterPanel(leftPanel);
            UnRegisterPanel(rightPanel);
        }

        private void UnRegisterPanel(TutorialMessageDialogPanel panel)
        {
            panel.CloseButton.RemoveAllPressedListeners();
        }

        private void OnPressedClose()
        {
            // Non-blocking messages ignore clicks, so neither the background nor a panel can close
            // them.
            if(canBeClosedByClick)
            {
                // IsOpen is cleared before the hook fires, so steps reacting to
                // TUTORIALMESSAGEBOX_CLOSED, which TutorialManager receives through this signal,
                // already see the dialog as closed.
                IsOpen = false;
                SignalRegistry<TutorialHooks>.Get<ExecuteTutorialHookSignal>().Dispatch(TutorialHooks.TUTORIALMESSAGEBOX_CLOSED);

                //Only hide tutorial message dialog if it is not meant to be displayed during a future step (e.g. 1st info message -> current step -> 2nd info message; the 2nd info should be seen while current step)
                if (!preserveVisiblility)
                    Hide();
            }
        }

        public void SetMessage(TutorialMessage message)
        {
            // Bumped first, so a delayed reveal still pending from the previous message is
            // dropped.
            messageVersion++;
            preserveVisiblility = message.PreventHiding;

            if(message.Type == TutorialMessageTypes.Blocking)
            {//Mask whole screen (if blocking open additional catch all background)
                catchAllBackground.gameObject.SetActive(true);
                canBeClosedByClick = true;
            }
            else
            {//Non-Blocking (Delayed)
                catchAllBackground.gameObject.SetActive(false);
                canBeClosedByClick = false;
            }
            
            // Only one panel shows at a time: the opposite panel is hidden before the chosen one
            // is filled.
            if(message.LeftSide)
            {
                rightPanel.SetVisible(false);
                SetMessage(message, leftPanel);
            }
            else
            {
                leftPanel.SetVisible(false);
                SetMessage(message, rightPanel);
            }
        }

        private void SetMessage(TutorialMessage message, TutorialMessageDialogPanel panel)
        {
            panel.SetVisible(true);

            panel.SetCharacter(message.Character);
            panel.SetMessage(message.Text);

            // A delayed message is filled in but hidden, with the background off, until the timer
            // calls ActivateBackground; a zero or negative delay shows it at once.
            if(message.Delay > 0)
            {
                panel.SetVisible(false);
                catchAllBackground.gameObject.SetActive(false);

                TimedActionService timedActionService = ServiceRegistry.Get<TimedActionService>();
                // The callback does nothing if another message was set or the dialog was closed
                // during the delay.
                int version = messageVersion;
                GameTimedAction delayTimer = new GameTimedAction(() => { if (version == messageVersion) ActivateBackground(panel); }, message.Delay, false);
                timedActionService.Add(delayTimer);
            }
        }

        /// <summary>
        /// Reveals a delayed panel and makes it and the background clickable. The background itself
        /// is shown only when canBeClosedByClick is set, which happens only for blocking messages.
        /// </summary>
        private void ActivateBackground(TutorialMessageDialogPanel panel)
        {
            panel.SetVisible(true);
            panel.SetRaycastTarget(true);
            catchAllBackground.raycastTarget = true;

            if (canBeClosedByClick)
            {
                catchAllBackground.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The panel for one side; its dialog background doubles as CloseButton, so clicking the speech
    /// area closes the message when closing is allowed.
    /// </summary>
    public class TutorialMessageDialogPanel : BaseUI
    {
        [HideInInspector]
        public BaseButton CloseButton;

        private Image dialogBackground;
        private BaseLabel messageText;
        private BaseLabel nameText;
        private Image characterImage;

        protected override void Awake()
        {
            base.Awake();

            CloseButton = this.GetUIComponent<BaseButton>("DialogBackground");
            dialogBackground = this.GetUIComponent<Image>("DialogBackground");
            messageText = this.GetUIComponent<BaseLabel>("SpeechBubble/MessageText");
            nameText = this.GetUIComponent<BaseLabel>("HeroLabel");
            characterImage = this.GetUIComponent<Image>("Character");
        }
        
        public void SetCharacter(Characters character)
        {
            var characterSprites = AssetsDatabase.CharacterSpritesProvider.GetCharacterSprites(character);
            characterImage.sprite = characterSprites.CharacterImage;

            string name = LocaProvider.CharacterNameProvider.GetAsset(character);
            nameText.SetLabel(name);
        }

        public void SetMessage(string message)
        {
            messageText.SetLabel(message);
        }

        /// <summary>
        /// Because CloseButton sits on the same object, this also decides whether that button can
        /// receive clicks.
        /// </summary>
        public void SetRaycastTarget(bool enable)
        {
            dialogBackground.raycastTarget = enable;
        }
    }
}
