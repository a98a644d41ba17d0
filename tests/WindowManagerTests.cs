/*
 * Tests the window manager's dialog stack and its popups against a dialog that does nothing but
 * record its lifecycle calls. Every dialog name loads the same recording prefab through
 * RecordingDialogPaths, so each entry in the calls list carries its dialog's name as a prefix.
 * Each test begins from a reset game with a fresh UIManager and an empty calls list. Dialogs and
 * popups open and close through dispatched signals, and the tests then read UIManager's current
 * dialog, current popup and stack.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Initialization.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Popup.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using UnityEngine;
using Xunit;

/// <summary>
/// A dialog that writes down which steps of the view lifecycle it went through.
/// </summary>
public class RecordingDialog : BaseDialog
{
    /// <summary>
    /// Static, so the calls of every dialog instance go into one list in the order they happen.
    /// </summary>
    public static readonly List<string> Calls = new List<string>();

    protected override void SetupDialog()
    {
        // The base setup runs first, and the entry is written without the dialog's name because
        // the tests expect it bare.
        base.SetupDialog();
        Calls.Add("SetupDialog");
    }

    protected override void RegisterCore()
    {
        Calls.Add(DialogName + " RegisterCore");
    }

    protected override void InitializeViewFromCore()
    {
        Calls.Add(DialogName + " InitializeViewFromCore");
    }

    protected override void InitializeView()
    {
        Calls.Add(DialogName + " InitializeView");
    }

    protected override void ViewClosing()
    {
        Calls.Add(DialogName + " ViewClosing");
    }
}

public class WindowManagerTests
{
    /// <summary>
    /// Ignores the key, so that any dialog opened in these tests is built from the one recording
    /// prefab.
    /// </summary>
    private class RecordingDialogPaths : IAssetPathProvider<DialogNames>
    {
        public string GetAssetPath(DialogNames key)
        {
            return "Prefabs/Tests/RecordingDialog";
        }
    }

    public WindowManagerTests()
    {
        FreshGame.Reset();
        // The list is static and would otherwise keep the calls of earlier tests.
        RecordingDialog.Calls.Clear();
        ExternalDependenciesRegistry.Bind<IAssetPathProvider<DialogNames>>(new RecordingDialogPaths());
        // The UIManager is created after the path provider is bound, so each test has a manager
        // that can build the recording prefab.
        new GameObject("UIManager").AddComponent<UIManager>();
    }

    private static void Open(DialogNames dialog, TransitionContext context = null)
    {
        SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(dialog, context);
    }

    [Fact]
    public void OpeningADialogRunsItsLifecycleInOrderOnceThePlayersDataIsThere()
    {
        Open(DialogNames.Shop);
        // With no player data yet, opening a dialog skips InitializeViewFromCore, so only three
        // calls are recorded.
        Assert.Equal(new[] { "SetupDialog", DialogNames.Shop + " RegisterCore", DialogNames.Shop + " InitializeView" }, RecordingDialog.Calls);

        ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(new PlayerVO { Name = "Ann" });
        SignalRegistry.Get<OnInitializationSequenceCompleteSignal>().Dispatch();
        // Once a player is set and the initialization-complete signal is dispatched, the skipped
        // step runs as the fourth call.
        Assert.Equal(DialogNames.Shop + " InitializeViewFromCore", RecordingDialog.Calls[3]);
        Assert.Equal(DialogNames.Shop, UIManager.Instance.CurrentDialog.DialogName);
        Assert.Equal(DialogNames.GEMSHOP, UIManager.Instance.CurrentDialog.DialogName);

        RecordingDialog.Calls.Clear();
        Open(DialogNames.QUESTS);
        // With player data already present, all four steps run at once, with the core step before
        // InitializeView.
        Assert.Equal(new[] { "SetupDialog", DialogNames.QUESTS + " RegisterCore", DialogNames.QUESTS + " InitializeViewFromCore", DialogNames.QUESTS + " InitializeView" }, RecordingDialog.Calls);
    }

    [Fact]
    public void BackClosesAndRecyclesTheTopDialogAndReopensTheOneBelow()
    {
        // The player is set first, so that every dialog opened here runs its core step straight
        // away.
        ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(new PlayerVO());
        Open(DialogNames.HomeScreen);
        Open(DialogNames.Shop);
        BaseDialog shop = UIManager.Instance.CurrentDialog;
        RecordingDialog.Calls.Clear();

        SignalRegistry.Get<CloseDialogSignal>().Dispatch();
        // Back closes Shop and then runs HomeScreen's register, core and view steps again, since
        // HomeScreen becomes the top dialog once more.
        Assert.Equal(new[] { DialogNames.Shop + " ViewClosing", DialogNames.HomeScreen + " RegisterCore", DialogNames.HomeScreen + " InitializeViewFromCore", DialogNames.HomeScreen + " InitializeView" }, RecordingDialog.Calls);
        // The closed dialog is only deactivated, not destroyed, so it can be reused later.
        Assert.False(shop.gameObject.activeSelf);
        Assert.Equal(DialogNames.HomeScreen, UIManager.Instance.CurrentDialog.DialogName);
        Assert.Single(UIManager.Instance.DialogStack);

        RecordingDialog.Calls.Clear();
        SignalRegistry.Get<CloseDialogSignal>().Dispatch();
        // With a single dialog left on the stack, back does nothing and records no calls.
        Assert.Empty(RecordingDialog.Calls);

        Open(DialogNames.QUESTS);
        // Opening another dialog reuses the deactivated Shop object, which is reactivated without
        // running SetupDialog again.
        Assert.Same(shop, UIManager.Instance.CurrentDialog);
        Assert.True(shop.gameObject.activeSelf);
        Assert.DoesNotContain("SetupDialog", RecordingDialog.Calls);
    }

    [Fact]
    public void ClearStackClosesEveryDialogAndReopeningAStackedOneReturnsToIt()
    {
        ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(new PlayerVO());
        Open(DialogNames.HomeScreen);
        Open(DialogNames.Shop);
        Open(DialogNames.QUESTS);
        RecordingDialog.Calls.Clear();

        Open(DialogNames.home);
        // DialogNames.home closes the stacked dialogs from the top down and returns to the
        // HomeScreen already on the stack, running its three steps again.
        Assert.Equal(new[] { DialogNames.QUESTS + " ViewClosing", DialogNames.Shop + " ViewClosing", DialogNames.HomeScreen + " RegisterCore", DialogNames.HomeScreen + " InitializeViewFromCore", DialogNames.HomeScreen + " InitializeView" }, RecordingDialog.Calls);
        Assert.Single(UIManager.Instance.DialogStack);

        Open(DialogNames.Shop);
        RecordingDialog.Calls.Clear();
        // The context built with true makes this open close every stacked dialog, top first,
        // leaving Credits alone on the stack.
        Open(DialogNames.Credits, new TransitionContext(true));
        Assert.Equal(DialogNames.Shop + " ViewClosing", RecordingDialog.Calls[0]);
        Assert.Equal(DialogNames.HomeScreen + " ViewClosing", RecordingDialog.Calls[1]);
        Assert.Single(UIManager.Instance.DialogStack);
        Assert.Equal(DialogNames.Credits, UIManager.Instance.CurrentDialog.DialogName);
    }

    [Fact]
    public void AMessageBoxShowsThePopupDataAndSendsThePlayersAnswer()
    {
        ServiceRegistry.Get<PlayerService>().SetCurrentPlayer(new PlayerVO());
        // Binds the game's real popup prefab paths, so the message box uses its own prefab rather
        // than the recording one.
        ExternalDependenciesRegistry.Bind<IAssetPathProvider<PopupNames>>(new UnityPopupPrefabPathProvider());
        List<string> results = new List<string>();
        SignalRegistry<MessageBoxResultActionTypes>.Get<MessageBoxResultActionSignal>().AddListener(result => results.Add("result " + result));
        SignalRegistry<PopupNames>.Get<ClosedPopupSignal>().AddListener(popup => results.Add("closed " + popup));

        // Text is passed as a key, and the screen check below expects "No" as its shown text.
        SignalRegistry<PopupDataVO>.Get<ShowPopupSignal>().Dispatch(new PopupDataVO { Title = "Title text", Text = "messagebox_no" });
        // The popup is built within a frame, so one frame is run before the screen is read.
        PlayerLoop.RunFrame();
        string[] screen = EngineInput.Screen();
        Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/TitleText \"Title text\"", screen);
        Assert.Contains("MessageBoxPopup(Clone)/UICanvas/Background/MainPanel/MessageText \"No\"", screen);
        // The popup data asks for a plain message box, so no Yes button is shown.
        Assert.DoesNotContain(screen, line => line.Contains("YesButton"));

        Assert.True(EngineInput.Click("MessageBoxPopup(Clone)/UICanvas/Background/OkButton"));
        // Tapping Ok sends the closed signal first and the result second, and leaves no popup
        // open.
        Assert.Equal(new[] { "closed " + PopupNames.MessageBox, "result " + MessageBoxResultActionTypes.Ok }, results);
        Assert.Null(UIManager.Instance.CurrentPopup);

        MessageBoxResultContext answer = null;
        // A context with a callback reports the answer straight to the caller; the yes/no type
        // gives the box its No button.
        SignalRegistry<PopupNames, TransitionContext>.Get<OpenPopupSignal>().Dispatch(PopupNames.MESSAGE_BOX_POPUP,
            new MessageBoxContext(MessageBoxTypes.YesNo, MessageBoxAppearances.Shake, "Title text", "Question", context => answer = context));
        PlayerLoop.RunFrame();
        Assert.True(EngineInput.Click("MessageBoxPopup(Clone)/UICanvas/Background/NoButton"));
        Assert.Equal(MessageBoxResultActionTypes.No, answer.ResultActionType);
    }
}
