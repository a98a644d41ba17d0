/*
 * Lets the user step a hero level with plus-one, plus-ten, minus-one and minus-ten buttons. The
 * level stays between 1 and a maximum that starts at 10 and is changed through SetMaxLevel. Each
 * change passes through OnValueChanged, which clamps the value, updates the label and raises
 * OnLevelChanged. Initialize looks up the buttons and the label, so it must run before Register or
 * any change.
 */
using System;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Tools.BattlePlayground.Components
{
    public class LevelSelectController : BaseUI
    {
        public delegate void LevelChanged(int level);

        public event LevelChanged OnLevelChanged;

        public int Level
        {
            get
            {
                return currentLevel;
            }
        }

        private BaseButton plusOneButton;
        private BaseButton plusTenButton;
        private BaseButton minusOneButton;
        private BaseButton minusTenButton;
        private BaseLabel currentLevelText;
        /// <summary>
        /// The level starts at 1, and the cap stays at 10 until SetMaxLevel is called.
        /// </summary>
        private int currentLevel = 1;
        private int maxLevel = 10;

        public void Initialize()
        {
            plusOneButton = GetUIComponent<BaseButton>("PlusButton");
            plusTenButton = GetUIComponent<BaseButton>("PlusTenButton");
            minusOneButton = GetUIComponent<BaseButton>("MinusButton");
            minusTenButton = GetUIComponent<BaseButton>("MinusTenButton");
            currentLevelText = GetUIComponent<BaseLabel>("LevelText");

            DisplayLevel();
        }

        /// <summary>
        /// Lowering the cap below the current level pulls the level down. For example, level 25
        /// with a new cap of 20 becomes 20. The change event is raised even when the level does not
        /// change.
        /// </summary>
        internal void SetMaxLevel(int newMax)
        {
            maxLevel = newMax;
            OnValueChanged();
        }

        private void OnValueChanged()
        {
            // The lower bound is applied first and the cap second. If the cap is below 1, the
            // level ends at the cap, so a cap of 0 gives 0.
            currentLevel = Math.Max(1, currentLevel);
            currentLevel = Math.Min(currentLevel, maxLevel);

            DisplayLevel();
            if (OnLevelChanged != null)
            {
                OnLevelChanged(currentLevel);
            }
        }

        private void DisplayLevel()
        {
            currentLevelText.SetLabel(currentLevel.ToString());
        }

        public void Register()
        {
            plusOneButton.AddPressedListener(OnPlusOne);
            plusTenButton.AddPressedListener(OnPlusTen);
            minusOneButton.AddPressedListener(OnMinusOne);
            minusTenButton.AddPressedListener(OnMinusTen);
        }

        public void UnRegister()
        {
            plusOneButton.RemovePressedListener(OnPlusOne);
            plusTenButton.RemovePressedListener(OnPlusTen);
            minusOneButton.RemovePressedListener(OnMinusOne);
            minusTenButton.RemovePressedListener(OnMinusTen);
        }

        private void OnPlusOne()
        {
            currentLevel++;
            OnValueChanged();
        }

        private void OnPlusTen()
        {
            // At level 5 with a cap of 10, adding ten gives 15, which is clamped to 10. At level
            // 3, subtracting ten gives -7, which is clamped to 1.
            currentLevel += 10;
            OnValueChanged();
        }

        private void OnMinusOne()
        {
            currentLevel--;
            OnValueChanged();
        }

        private void OnMinusTen()
        {
            currentLevel -= 10;
            OnValueChanged();
        }
    }
}
