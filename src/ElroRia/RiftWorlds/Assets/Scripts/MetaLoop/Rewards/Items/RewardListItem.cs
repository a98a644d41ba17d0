/*
 * Generic base that binds a reward entity to a pooled view. Becoming visible loads the prefab,
 * spawns the view and configures it, and becoming hidden recycles the view. By default, GetIcon's
 * sprite is put into the Image of an icon component prefab.
 */
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.Entity.api;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items
{
	public class RewardListItem<T> : BaseRewardListItem where T : ABaseRewardEntity
	{
		protected T rewardEntity;

		public RewardListItem(T rewardEntity, BaseRewardListItemContext context)
			: base(context)
		{
			this.rewardEntity = rewardEntity;
		}

		/// <summary>
		/// Sealed so that every subclass keeps the load, spawn, configure order.
		/// </summary>
		public sealed override void OnVisibilityUpdated(bool visible)
		{
			if (visible)
			{
				LoadGameObject();
				CreateView();
				ConfigureView();
			}
			else if (this.viewGameObject != null)
			{
				RecycleView();
			}
		}

		protected virtual void ConfigureView()
		{
			var icon = GetIcon();
			var image = viewGameObject.GetComponent<Image>();

			image.sprite = icon;
		}

		protected virtual void RecycleView()
		{
			viewGameObject.Recycle();
			viewGameObject = null;
		}

		public override bool HasCustomAction { get { return false; } }

		protected override string PathToPrefab
		{
			get { return "Prefabs/MetaLoop/Common/IconRewardComponent"; }
		}
	}
}
