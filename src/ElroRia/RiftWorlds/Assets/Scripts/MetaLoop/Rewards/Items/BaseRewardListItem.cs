/*
 * Base for reward list entries, with defaults of empty strings, a null icon and an item id of -1.
 * UpdateView stores the parent transform and frame. LoadGameObject loads the prefab from
 * PathToPrefab through ResourceManager and caches it. CreateView spawns a pooled instance under
 * the stored parent and copies the frame's anchored position and scale when a frame is set.
 * LoadGameObject must run before CreateView, because Spawn uses the cached prefab.
 */
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;
using UnityEngine.UI;

using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class BaseRewardListItem
	{
		protected GameObject prefab;
		protected GameObject viewGameObject;
		protected Transform parent;
		protected RectTransform frame;

		private readonly BaseRewardListItemContext context;

		public BaseRewardListItem(BaseRewardListItemContext context)
		{
			this.context = context;
		}

		public virtual int ItemId { get { return -1; } }

		public virtual string ActionButtonLocaKey { get { return string.Empty; } }

		/// <summary>
		/// Both conditions must hold, so a context that allows actions still leaves the button
		/// disabled while HasCustomAction keeps its false default.
		/// </summary>
		public virtual bool ActionButtonEnabled { get { return this.context.ActionEnabled && HasCustomAction; } }

		public virtual void UpdateView(Transform parentTransform, RectTransform parentFrame)
		{
			this.parent = parentTransform;
			this.frame = parentFrame;
		}

		public virtual void OnVisibilityUpdated(bool visible)
		{ }

		public virtual void OnActionButtonClicked(OnItemStatusChanged callback, System.Action postActionCallback = null)
		{ }

		public virtual Sprite GetIcon() { return null; }

		public virtual string GetShortLocalizedDescription() { return string.Empty; }

		public virtual string GetLocalizedDescription() { return string.Empty; }

		public virtual string GetAmountLabel() { return string.Empty; }

		public virtual bool HasCustomAction { get { return false; } }

		protected virtual string PathToPrefab
		{
			get { return string.Empty; }
		}

		protected void LoadGameObject()
		{
			// The prefab loads only once, so later calls reuse the cached asset.
			if (this.prefab == null)
				this.prefab = ResourceManager.Get<GameObject>(PathToPrefab);
		}

		protected void CreateView()
		{
			this.viewGameObject = this.prefab.Spawn();
			this.viewGameObject.transform.SetParent(parent, false);

			if (this.frame != null)
			{
				this.viewGameObject.GetComponent<RectTransform>().anchoredPosition = this.frame.anchoredPosition;
				this.viewGameObject.GetComponent<RectTransform>().localScale = this.frame.localScale;
			}
		}

		public delegate void OnItemStatusChanged(ItemOperationContext context);
	}
}
