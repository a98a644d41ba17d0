/*
 * Progress bar that shows a value in 0..1 by setting the bar's width to that fraction of the
 * background's width. SetupProgressBar, run from Awake, finds the background, the bar and the
 * label, first trying paths under BgBar and then falling back to the object itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.UI
{
    public class BaseProgressBar : BaseUIElement
    {
        private RectTransform backgroundTransform;
        private RectTransform progressBarTransform;
        protected BaseLabel label;
		
		private float currentProgress;
        private float lastProgress;

        public float Progress
        {
			get
			{
				return currentProgress;
			}
			set
			{
				// Example: 1.4 is clamped to 1, so a background 200 wide gives a bar 200 wide;
				// 0.25 gives 50.
				currentProgress = Mathf.Clamp(value, 0f, 1f);
                // The bar is resized only when the clamped value changes; the background width is
                // read only then, so a resized background leaves the bar unchanged until the next
                // change of value.
                if(lastProgress != currentProgress)
				{
					lastProgress = currentProgress;
					progressBarTransform.sizeDelta = new Vector2(backgroundTransform.rect.width * currentProgress, progressBarTransform.sizeDelta.y);
				}
			}
		}

		public override void SetLabel(string text)
		{
			// Text goes to the child label; without one it is dropped, and base SetLabel is not
			// called.
			if(label != null)
			{
				label.SetLabel(text);
			}
		}

        protected override void Awake()
        {
            base.Awake();
            SetupProgressBar();
        }

        protected virtual void SetupProgressBar()
        {
            // -1 lies outside the clamp range, so the first assignment always resizes the bar,
            // even to 0.
            lastProgress = -1f;
            backgroundTransform = GetUIComponent<RectTransform>("BgBar");
            progressBarTransform = GetUIComponent<RectTransform>("BgBar/Bar");
            if(progressBarTransform == null)
            {
                progressBarTransform = GetUIComponent<RectTransform>("Bar");
            }

            if(backgroundTransform == null)
            {
                // Falls back to this object's own RectTransform as the background.
                backgroundTransform = GetUIComponent<RectTransform>();
            }
            label = GetUIComponent<BaseLabel>("BgBar/Label");
            if(label == null)
            {
                label = GetUIComponent<BaseLabel>("Label");
            }
        }
    }
}
