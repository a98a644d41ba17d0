/*
 * Reward list for battle setup whose cells show an action button for each item and whose clicks
 * run that item's action. When an item reports success it is removed and the list is refreshed.
 * Horizontal lists are then re-centred by shrinking the scroller to fit up to a maximum number of
 * cells. RewardsUpdated listeners hear of every data refresh.
 */
using System;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleSetup
{
	public class RewardListController : ScrollListControllerWithTooltips<BaseRewardListItem>
	{
		public delegate void OnRewardsUpdated();

		public event OnRewardsUpdated RewardsUpdated;

		/// <summary>
		/// Handed to each clicked item's action as its post-action callback; only this class reads
		/// it.
		/// </summary>
		public Action RewardPostActionCallback { private get; set; }

		protected override void Awake()
		{
			base.Awake();
			ButtonClickCallBack = new GenericAction<BaseRewardListItem>(OnRewardButtonClick);
		}

		protected override void OnDataUpdated()
		{
			base.OnDataUpdated();
			RewardsUpdated?.Invoke();
		}

		public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			// The cell prefab must be a ScrollListRewardCellView, or this cast throws. Button
			// visibility and label position follow the item's ActionButtonEnabled.
			var cellView = (ScrollListRewardCellView)base.GetCellView(scroller, dataIndex, cellIndex);
			var dataContext = data[dataIndex];
			cellView.ShowButton(dataContext.ActionButtonEnabled);
			cellView.UpdateLabelPosition(dataContext.ActionButtonEnabled);
			return cellView;
		}

		public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
			{
				return CellView.GetComponent<RectTransform>().sizeDelta.y;
			}

			return CellView.GetComponent<RectTransform>().sizeDelta.x;
		}

		public void CenterElements(int maxNumberOfElements = 4)
		{
			var numberOfElements = data.Count;
			if (numberOfElements == 0)
			{
				return;
			}

			// Uses the prefab's width for every cell. Example: 3 items of width 100 with the
			// default maximum of 4 give a scroller 300 wide; 6 items are capped at 400.
			var cellSize = CellView.GetComponent<RectTransform>().sizeDelta.x;
			var totalWidth = numberOfElements * cellSize;
			var maxWidth = maxNumberOfElements * cellSize;
			
			var finalWidth = Mathf.Min(totalWidth, maxWidth);

			var myScrollerRectTransform = myScroller.GetComponent<RectTransform>();
			myScrollerRectTransform.sizeDelta = new Vector2(finalWidth, myScrollerRectTransform.sizeDelta.y);
			
			myScroller.ReloadData();

		}

		private void OnRewardButtonClick(BaseRewardListItem rewardListItem)
		{
			rewardListItem.OnActionButtonClicked(OnItemStatusUpdated, RewardPostActionCallback);
		}

		private void OnItemStatusUpdated(ItemOperationContext context)
		{
			switch (context.Status)
			{
				case ItemOperationStatus.SUCCESS:

					// Removes only the first item whose ItemId matches. Other statuses fall
					// through, yet the list is still refreshed below.
					for (int i = 0; i < data.Count; i++)
					{
						var item = data[i];
						if (item.ItemId == context.ItemId)
						{
							data.RemoveAt(i);
							break;
						}
					}

					break;
				default:
					break;
			}

			UpdateData(data);

			if (myScroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Horizontal)
			{
				CenterElements();
			}
		}
	}
}
