/*
 * Shows one value as a current number, plus an arrow and an animated future number when a forecast
 * is given. UpdateCurrentData hides the whole element for values of zero or less and hides the
 * forecast parts. UpdateForcastData reveals the forecast parts, counts the future label up from
 * its displayed text to the new value, and pulses it.
 */
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class PowerUpLabelController : BaseUI
	{
		private BaseLabel currentValueLabel;
		private IncrementedCounterLabel futureValueLabel;
		private Image arrowImage;

		protected override void Awake()
		{
			base.Awake();

			currentValueLabel = GetUIComponent<BaseLabel>("CurrentValue");
			futureValueLabel = GetUIComponent<IncrementedCounterLabel>("FutureValue");
			arrowImage = GetUIComponent<Image>("arrow");
		}

		public virtual void UpdateCurrentData(int currentValue)
		{
			SetVisible(currentValue > 0);
			currentValueLabel.SetLabel(currentValue.ToString());
			HideAndRestValues();
		}

		private void HideAndRestValues()
		{
			futureValueLabel.SetVisible(false);
			arrowImage.enabled = false;
		}

		public virtual void UpdateForcastData(int futureValue)
		{
			arrowImage.enabled = true;
			// The number now shown in the future label is parsed as the counter's start value, so
			// that label must already hold numeric text, or float.Parse throws.
			futureValueLabel.SetDurationAndStartValue(0.6f, float.Parse(futureValueLabel.GetText));
			futureValueLabel.SetVisible(true);
			futureValueLabel.SetLabel(futureValue.ToString());

			var scales = new Vector3[]
			{
				new Vector3(1.1f, 1.1f, 1f),
				Vector3.one
			};

			var durations = new float[]
			{
				0.2f,
				0.01f
			};
			
			// The future value scales up to 1.1 over 0.2 seconds and back to 1 over 0.01 seconds.
			UIAnimationManager.Instance.ScaleSequence(futureValueLabel.gameObject.transform, scales, durations, 3, null);
		}
	}
}
