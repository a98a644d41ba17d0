/*
 * A view group that, on each Show, pops its views in one after another by scaling them from zero
 * to full size, restarting any animation still running.
 */
using DG.Tweening;
using UnityEngine;

namespace ElroRia.RiftWorlds.UI.Layout.impl
{
	public sealed class AnimatedViewGroup : ViewGroup
	{
		[SerializeField]
		private Ease ease = Ease.OutBack;

		[SerializeField]
		private float tweenDuration = 0.2f;

		private Sequence showSequence;

		public AnimatedViewGroup()
		{
		}

		public override void Show()
		{
			base.Show();
			AnimateShowing();
		}

		#region Private Methods

		private void AnimateShowing()
		{
			if (this.showSequence != null)
			{
				this.showSequence.Kill();
			}

			if (this.views.Count > 0)
			{
				this.showSequence = DOTween.Sequence();
				for (int i = 0; i < this.views.Count; i++)
				{
					BaseUI ui = this.views[i];
					ui.transform.localScale = Vector3.zero;
					this.showSequence.Append(ui.transform.DOScale(Vector3.one, this.tweenDuration).SetEase(this.ease));
				}

				// The steps run back to back, so the total time is the view count times
				// tweenDuration, e.g. 5 views × 0.2 s = 1 s. A linear ease on the sequence keeps
				// each step's own ease.
				this.showSequence.SetEase(Ease.Linear);
				this.showSequence.Play();
			}
		}

		#endregion
	}
}
