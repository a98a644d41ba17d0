/*
 * Notification tag whose label is a BaseLabel child at path Text; SetTagLabel forwards to it,
 * while SetTagNumber does nothing unless a subclass overrides it.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.UI
{
	public class BaseNotificationTag : BaseUI
	{
		protected BaseLabel label;

		protected override void Awake()
		{
			base.Awake();
			label = GetUIComponent<BaseLabel>("Text");

		}

		public virtual void SetTagNumber(int number)
		{
		}

		public virtual void SetTagLabel(string text)
		{
			label.SetLabel(text);
		}
	}
}
