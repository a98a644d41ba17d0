/*
 * Shows the saved playground configurations in a dropdown and lets the user load or delete one, or
 * pick a battle location. Loading a configuration or picking a location updates the shared
 * PlaygroundService and then dispatches StartPlaygroundBattleSignal. Deleting a configuration
 * rebuilds the list instead. The UI components are looked up by path in SetupDialog, their
 * handlers are added in RegisterView, and those same handlers are removed in UnRegisterView.
 */
using ElroRia.RiftWorlds.BattlePlayground.Components;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.BattlePlayground
{
    public class BattlePlaygroundConfigurationDialog : BaseDialog
    {
        private LocationSelectController locationSelector;
        private BaseButton loadButton;
        private BaseButton deleteButton;
        private Dropdown fileSelect;

        protected override void Start()
        {
            base.Start();
            Register();
            // Sent after registering and before the list is filled, so anything reacting to
            // entering the playground runs before the saved configurations are read.
            SignalRegistry.Get<EnteredPlaygroundSignal>().Dispatch();
            UpdateConfigurationList();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            UnRegister();
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            locationSelector = GetUIComponent<LocationSelectController>("UICanvas/Levels");
            loadButton = GetUIComponent<BaseButton>("UICanvas/ConfigContainer/LoadButton");
            deleteButton = GetUIComponent<BaseButton>("UICanvas/ConfigContainer/DeleteButton");
            fileSelect = GetUIComponent<Dropdown>("UICanvas/ConfigContainer/ConfigurationDropdown");
        }

        /// <summary>
        /// Rebuilds the dropdown from scratch on each call, so the shown options always match the
        /// service's current saved list.
        /// </summary>
        private void UpdateConfigurationList()
        {
            fileSelect.ClearOptions();
            PlaygroundService playgroundService = ServiceRegistry.Get<PlaygroundService>();
            string[] savedConfigurations = playgroundService.GetSavedConfigurations();
            for (int i = 0; i < savedConfigurations.Length; i++)
            {
                Dropdown.OptionData option = new Dropdown.OptionData(savedConfigurations[i]);
                fileSelect.options.Add(option);
            }
            // The load and delete buttons are enabled only when there is at least one option. For
            // example, three saved configurations enable both, while zero disables both.
            loadButton.SetEnabled(fileSelect.options.Count > 0);
            deleteButton.SetEnabled(fileSelect.options.Count > 0);

            // The selection is reset to the first entry, and RefreshShownValue updates the caption
            // because the options list was changed directly.
            fileSelect.value = 0;
            fileSelect.RefreshShownValue();
        }

        protected override void RegisterView()
        {
            base.RegisterView();
            locationSelector.OnLocationPicked += OnGoToLocation;
            loadButton.AddPressedListener(OnLoadPressed);
            deleteButton.AddPressedListener(OnDeletePressed);
        }

        protected override void UnRegisterView()
        {
            base.UnRegisterView();
            // Removes exactly the handlers added in RegisterView, so a later re-registration does
            // not leave duplicate handlers.
            locationSelector.OnLocationPicked -= OnGoToLocation;
            loadButton.RemovePressedListener(OnLoadPressed);
            deleteButton.RemovePressedListener(OnDeletePressed);
        }
        private void OnGoToLocation(IBattleLocationEntity location)
        {
            PlaygroundService playgroundService = ServiceRegistry.Get<PlaygroundService>();
            // The location is stored in the service before the signal is dispatched, so handlers
            // of the signal see the newly picked location.
            playgroundService.SetCurrentLocation(location);
            SignalRegistry.Get<StartPlaygroundBattleSignal>().Dispatch();
        }

        private void OnLoadPressed()
        {
            // The selected option's text is used as the configuration name. This handler can only
            // be pressed while the list has at least one option.
            string loadFile = fileSelect.options[fileSelect.value].text;
            PlaygroundService playgroundService = ServiceRegistry.Get<PlaygroundService>();
            playgroundService.LoadToCurrent(loadFile);
            SignalRegistry.Get<StartPlaygroundBattleSignal>().Dispatch();
        }

        private void OnDeletePressed()
        {
            string loadFile = fileSelect.options[fileSelect.value].text;
            PlaygroundService playgroundService = ServiceRegistry.Get<PlaygroundService>();
            playgroundService.DeleteConfiguration(loadFile);
            // Refreshing drops the deleted name and moves the selection back to the first entry.
            // When the last configuration is deleted, both buttons become disabled.
            UpdateConfigurationList();
        }
    }
}
