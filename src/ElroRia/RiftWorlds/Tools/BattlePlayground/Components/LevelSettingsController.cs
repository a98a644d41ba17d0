/*
 * Wraps a LevelConfigurationSelectController and re-raises its layout changes as
 * OnSettingsUpdated, carrying the selected layout id. Refresh selects again the layout stored in
 * the playground model's current configuration. Initialize must run first, because it looks up the
 * selector that every other method uses.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Tools.BattlePlayground.Components
{
    public class LevelSettingsController : BaseUI
    {
        public delegate void SettingsUpdated(int level);

        public event SettingsUpdated OnSettingsUpdated;

        private LevelConfigurationSelectController levelSelect;
        public void Initialize()
        {
            levelSelect = GetUIComponent<LevelConfigurationSelectController>("LevelSelector");
        }

        public void Register()
        {
            levelSelect.Register();
            levelSelect.OnLevelChanged += OnLevelChanged;
        }

        public void UnRegister()
        {

            levelSelect.UnRegister();

            levelSelect.OnLevelChanged -= OnLevelChanged;
        }

        private void OnLevelChanged(int level)
        {
            Dispatch();
        }

        /// <summary>
        /// The selector's SetLevel raises its change event. While this controller is registered, a
        /// Refresh therefore ends in an OnSettingsUpdated event, which the drop dialog turns into a
        /// stored layout and a map rebuild.
        /// </summary>
        private void SetLevel(int value)
        {
            levelSelect.SetLevel(value);
        }

        private void Dispatch()
        {
            // With no subscribers, the event is skipped and nothing else happens.
            if (OnSettingsUpdated != null)
            {
                OnSettingsUpdated(levelSelect.Level);
            }
        }

        public void Refresh()
        {
            SetLevel(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout);
        }
    }
}
