using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers
{
	public static class TweenExtensions
	{
		/// <summary>
		/// Alpha fades all graphics on the specified Transform to the specified value within the specified duration
		/// </summary>
		public static void DOFadeGraphics(this Transform transform, float toValue, float duration)
		{
			transform.DOFadeGraphics(toValue, duration, null);
		}

		/// <summary>
		/// Alpha fades all graphics on the specified Transform to the specified value within the specified duration
		/// After the animation finished it calls the specified Action
		/// </summary>
		public static void DOFadeGraphics(this Transform transform, float toValue, float duration, Action onComplete)
		{
			// Collects Graphic components on this object and its children. Inactive children are
			// not included.
			var graphics = transform.GetComponentsInChildren<Graphic>();
			for (var i = 0; i < graphics.Length; i++)
			{
				var tween = graphics[i].DOFade(toValue, duration);
				// Only the first tween carries the callback. All tweens share the same duration,
				// so it fires once when the group finishes. With no graphics found, the callback
				// never runs.
				if (i == 0 && onComplete != null)
				{
					tween.OnComplete(() => onComplete());
				}
			}
		}

		/// <summary>
		/// Alpha fades all TextMeshProUGUI texts on the specified Transform to the specified value within the specified duration
		/// </summary>
		public static void DOFadeText(this Transform transform, float toValue, float duration)
		{
			transform.DOFadeText(toValue, duration, null);
		}

		/// <summary>
		/// Alpha fades all TextMeshProUGUI texts on the specified Transform to the specified value within the specified duration
		/// After the animation finished it calls the specified Action
		/// </summary>
		public static void DOFadeText(this Transform transform, float toValue, float duration, Action onComplete)
		{
			// Finds TextMeshProUGUI children the same way the graphics version does.
			var texts = transform.GetComponentsInChildren<TextMeshProUGUI>();
			for (var i = 0; i < texts.Length; i++)
			{
				var tween = DOFadeText(texts[i], toValue, duration);
				// The callback is attached to the first text only. If no text is found, onComplete
				// is never called.
				if (i == 0 && onComplete != null)
				{
					tween.OnComplete(() => onComplete());
				}
			}
		}

		/// <summary>
		/// Alpha fades the given text to the specified value within the specified duration
		/// </summary>
		public static Tween DOFadeText(this TextMeshProUGUI text, float toValue, float duration)
		{
			// Tweens the alpha property of the TMP text instead of its colour, through DOTween's
			// generic getter and setter.
			return DOTween.To(() => text.alpha, x => text.alpha = x, toValue, duration);
		}
	}
}
