using System.Globalization;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
    /// <summary>
    /// A number label that counts: after SetDurationAndStartValue, the next number it is given is
    /// counted up to from the start value over the duration, a step every frame, and then shown as
    /// given. Other texts, and numbers given without a count prepared, show at once.
    /// </summary>
    public class IncrementedCounterLabel : BaseLabel
    {
        private float duration;
        private float startValue;
        private bool isCountPrepared;
        private bool isSettingUp;

        private bool isCounting;
        private float elapsed;
        private float targetValue;
        private string targetText;
        private string stepFormat;

        public void SetDurationAndStartValue(float duration, float startValue)
        {
            this.duration = duration;
            this.startValue = startValue;
            isCountPrepared = true;
        }

        /// <summary>
        /// The prefab's own text shows as it is, and a count prepared before the label woke up is
        /// kept for the number that follows.
        /// </summary>
        protected override void SetupLabel()
        {
            isSettingUp = true;
            base.SetupLabel();
            isSettingUp = false;
        }

        protected override void SetText(string text)
        {
            float value;
            if (!isCountPrepared || isSettingUp || duration <= 0f
                || !float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                isCounting = false;
                base.SetText(text);
                return;
            }

            isCountPrepared = false;
            isCounting = true;
            elapsed = 0f;
            targetValue = value;
            targetText = text;
            stepFormat = "F" + CountDecimals(text);
            base.SetText(FormatStep(startValue));
        }

        private void Update()
        {
            if (!isCounting)
            {
                return;
            }

            elapsed += Time.deltaTime;
            if (elapsed >= duration)
            {
                isCounting = false;
                base.SetText(targetText);
                return;
            }

            base.SetText(FormatStep(Mathf.Lerp(startValue, targetValue, elapsed / duration)));
        }

        /// <summary>
        /// The steps have as many decimals as the number counted to, so whole numbers count in
        /// whole numbers.
        /// </summary>
        private string FormatStep(float value)
        {
            return value.ToString(stepFormat, CultureInfo.InvariantCulture);
        }

        private static int CountDecimals(string number)
        {
            int separator = number.IndexOf('.');
            return separator < 0 ? 0 : number.Length - separator - 1;
        }
    }
}
