/*
 * Steps through all battle layout configurations from BattleLayoutConfigurationService and shows
 * the selected layout's id and name. The position is an index into that list and wraps around at
 * both ends, but Level exposes the configuration id, not the index. Awake loads the list and
 * selects the layout stored in the playground model. SetLevel, Next and Back all pass through
 * OnValueChanged, which wraps the index, redraws both labels and raises OnLevelChanged.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Tools.BattlePlayground.Components
{
    public class LevelConfigurationSelectController : BaseUI
    {
        public delegate void LevelChanged(int level);

        public event LevelChanged OnLevelChanged;

        public int Level
        {
            get
            {
                // Returns the configuration id at the current index, which need not equal the
                // index.
                return allConfigs[currentLevelIndex].Id;
            }
        }

        private BaseButton nextButton;
        private BaseButton backButton;
        private BaseLabel currentLevelText;
        private BaseLabel currentConfigNameText;

        private int currentLevelIndex;
        private InternalList<BattleLayoutVO> allConfigs;

        protected override void Awake()
        {
            base.Awake();
            nextButton = GetUIComponent<BaseButton>("NextButton");
            backButton = GetUIComponent<BaseButton>("BackButton");
            currentLevelText = GetUIComponent<BaseLabel>("LevelText");
            currentConfigNameText = GetUIComponent<BaseLabel>("ConfigNameText");
            // The list is loaded once, so the selector only offers the configurations that exist
            // when Awake runs.
            allConfigs = ServiceRegistry.Get<BattleLayoutConfigurationService>().GetAllConfigurations();

            SetLevel(ModelRegistry.Get<PlaygroundModel>().CurrentConfiguration.LevelLayout);
            DisplayLevel();
        }

        /// <summary>
        /// The search runs from the end, so when ids repeat the last matching entry wins. If no id
        /// matches, the index stays as it was, yet the labels are redrawn and the event is still
        /// raised.
        /// </summary>
        internal void SetLevel(int newLevelId)
        {
            for (int i = allConfigs.Count - 1; i >= 0; i--)
            {
                if (allConfigs[i].Id == newLevelId)
                {
                    currentLevelIndex = i;
                    break;
                }
            }


            OnValueChanged();
        }

        private void OnValueChanged()
        {
            // With four configurations, Back from index 0 gives -1 and wraps to 3, and Next from 3
            // gives 4 and wraps to 0.
            if (currentLevelIndex < 0)
            {
                currentLevelIndex = allConfigs.Count - 1;
            }

            if (currentLevelIndex >= allConfigs.Count)
            {
                currentLevelIndex = 0;
            }

            DisplayLevel();
            if (OnLevelChanged != null)
            {
                OnLevelChanged(Level);
            }
        }

        private void DisplayLevel()
        {
            currentLevelText.SetLabel(Level.ToString());
            currentConfigNameText.SetLabel(allConfigs[currentLevelIndex].Name);
        }

        public void Register()
        {
            nextButton.AddPressedListener(OnNext);
            backButton.AddPressedListener(OnBack);
        }

        public void UnRegister()
        {
            // Only this controller's own handlers are removed, so other listeners on the buttons
            // stay.
            nextButton.RemovePressedListener(OnNext);
            backButton.RemovePressedListener(OnBack);
        }

        private void OnNext()
        {
            currentLevelIndex++;
            OnValueChanged();
        }

        private void OnBack()
        {
            currentLevelIndex--;
            OnValueChanged();
        }
    }
}
