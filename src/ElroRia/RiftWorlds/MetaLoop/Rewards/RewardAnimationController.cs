/*
 * Lays out reward list items as a grid of spawned cells, animates them in and out, and removes a
 * cell when its item reports it was removed. SetData replaces the list and recycles the old cells.
 * It then spawns one cell per item in list order, hands the cells to a GridAnimationController and
 * raises RewardsUpdated. A cell's button routes its item through OnRewardButtonClick to the item's
 * OnActionButtonClicked, with OnItemStatusUpdated as the status callback. A Removed status deletes
 * the matching item and the cell at the same index, then raises RewardsUpdated again.
 * SetUpTooltips must run before SetData, because cell creation adds tooltip elements without
 * checking hasTooltips.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Collections;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Rewards.Items;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Rewards
{
    public class RewardAnimationController : BaseUI
    {
        /// <summary>
        ///  For rewards with custom actions
        /// </summary>
        private const string PrefabWithButtonPath = "Prefabs/MetaLoop/Common/RewardCell";

        /// <summary>
        /// For rewards without custom action 
        /// </summary>
        private const string PrefabWithoutButtonPath = "Prefabs/MetaLoop/Common/RewardCellWithoutButton";

        /// <summary>
        /// Assigned to OnRewardButtonClick in Awake. A cell's button is wired only while this is
        /// non-null.
        /// </summary>
        public RiftWorldsClient.Helpers.GenericAction<BaseRewardListItem> ButtonClickCallBack;
        public delegate void OnRewardsUpdated();
        public event OnRewardsUpdated RewardsUpdated;

        /// <summary>
        /// Passed to every item's action as its post-action callback. Only this class can read it.
        /// </summary>
        public Action RewardPostActionCallback { private get; set; }

        /// <summary>
        /// Handed to the grid animation when MoveOut runs.
        /// </summary>
        public Action OnCloseAction { private get; set; }

        private GameObject CellWithButtonPrefab;
        private GameObject CellWithoutButtonPrefab;
        private bool hasTooltips;
        private TooltipCollection tooltips;

        /// <summary>
        /// Holds the list passed to SetData itself, not a copy, so removals through RemoveCell
        /// change the caller's list. Index i here and index i in cells refer to the same reward.
        /// </summary>
        private IList<BaseRewardListItem> data;
        private List<GameObject> cells;
        private GridAnimationController animationController;

        protected override void Awake()
        {
            base.Awake();

            ButtonClickCallBack = OnRewardButtonClick;
            CellWithButtonPrefab = ResourceManager.Get<GameObject>(PrefabWithButtonPath);
            CellWithoutButtonPrefab = ResourceManager.Get<GameObject>(PrefabWithoutButtonPath);
            cells = new List<GameObject>();

            animationController = new GridAnimationController();
        }

        public virtual void SetData(IList<BaseRewardListItem> newData)
        {
            data = newData;
            ClearCells();
            CreateCells();

            // Every cell is sized from the with-button prefab, whichever prefab it was spawned
            // from.
            animationController.Configure(cells, GetComponent<RectTransform>(), GetCellViewSize(), new Vector2(5, 3));
            animationController.InitialLayout();

            OnDataUpdated();
        }

        private void CreateCells()
        {
            for (int i = 0; i < data.Count; i++)
            {
                CreateCellView(i);
            }
        }

        protected virtual void OnDataUpdated()
        {
            if (RewardsUpdated != null)
            {
                RewardsUpdated();
            }
        }

        public virtual int GetDataCount()
        {
            return data.Count;
        }

        protected virtual void ClearCells()
        {
            for (int i = 0; i < cells.Count; i++)
            {
                ScrollListRewardCellView view = cells[i].GetComponent<ScrollListRewardCellView>();
                RecycleCell(view);
            }

            cells.Clear();
        }

        public void SetUpTooltips()
        {
            SetUpTooltips(new DefaultTooltipCollection());
        }

        /// <summary>
        /// Initialize runs here, while Register and UnRegister follow the view's registration.
        /// OnDestroy disposes the collection only if this method was called.
        /// </summary>
        public void SetUpTooltips(TooltipCollection collection)
        {
            tooltips = collection;
            tooltips.Initialize();
            hasTooltips = true;
        }

        protected virtual void OnDestroy()
        {
            if (hasTooltips)
            {
                tooltips.Dispose();
                tooltips = null;
                hasTooltips = false;
            }
        }

        public virtual void RegisterView()
        {
            if (hasTooltips)
            {
                tooltips.Register();
            }
        }

        public virtual void UnRegisterView()
        {
            if (hasTooltips)
            {
                tooltips.UnRegister();
            }
        }

        public void MoveOut()
        {
            animationController.MoveOut(OnCloseAction);
        }

        private void CreateCellView(int dataIndex)
        {
            BaseRewardListItem data = this.data[dataIndex];
            GameObject instance;
            // Items with a custom action get the cell prefab that has a button; the rest get the
            // plain cell.
            if (data.HasCustomAction)
            {
                instance = CellWithButtonPrefab.Spawn();
            }
            else
            {
                instance = CellWithoutButtonPrefab.Spawn();
            }
            instance.SetActive(true);

            ScrollListRewardCellView cell = instance.GetComponent<ScrollListRewardCellView>();
            cell.UpdateView(data);
            cell.OnCellViewVisibilityUpdated(true);
            cell.transform.SetParent(transform, false);

            tooltips.AddElementsInParent(cell.transform);

            if (ButtonClickCallBack != null)
            {
                BaseButton rewardButton = cell.Button;
                if (rewardButton != null)
                {
                    // Clearing first leaves exactly one listener on the button. That listener is
                    // bound to this cell's item through the captured local data, not the field of
                    // the same name.
                    rewardButton.RemoveAllPressedListeners();
                    rewardButton.AddPressedListener(() =>
                    {
                        ButtonClickCallBack.Fire(data);
                    });
                }
            }

            // ActionButtonEnabled, not HasCustomAction, decides whether the button shows and where
            // the label sits.
            cell.ShowButton(data.ActionButtonEnabled);
            cell.UpdateLabelPosition(data.ActionButtonEnabled);

            cells.Add(instance);
        }

        private Vector2 GetCellViewSize()
        {
            return CellWithButtonPrefab.GetComponent<RectTransform>().sizeDelta;
        }

        private void OnRewardButtonClick(BaseRewardListItem rewardListItem)
        {
            rewardListItem.OnActionButtonClicked(OnItemStatusUpdated, RewardPostActionCallback);
        }

        private void OnItemStatusUpdated(ItemOperationContext context)
        {
            switch (context.Status)
            {
                case ItemOperationStatus.Removed:
                    // Only Removed is handled; other statuses are ignored. The first item whose
                    // ItemId matches is removed, so when two rewards share an id only the earlier
                    // one goes.
                    for (int i = 0; i < data.Count; i++)
                    {
                        if (data[i].ItemId == context.ItemId)
                        {
                            RemoveCell(i);
                            break;
                        }
                    }

                    break;
            }
        }

        private void RemoveCell(int index)
        {
            // Example: with three items, removing index 1 drops both the item and its cell. The
            // former index 2 becomes 1 in both lists, so they stay aligned. The grid is told about
            // the removal before the cell is recycled.
            data.RemoveAt(index);
            GameObject cellGameObject = cells[index];

            animationController.RemoveElement(cellGameObject);
            cells.RemoveAt(index);

            RecycleCell(cellGameObject);

            // Lets listeners such as the dialog react to the new count, including zero.
            OnDataUpdated();
        }

        private void RecycleCell(GameObject cell)
        {
            ScrollListRewardCellView view = cell.GetComponent<ScrollListRewardCellView>();
            RecycleCell(view);
        }

        private void RecycleCell(ScrollListRewardCellView cell)
        {
            cell.OnCellViewVisibilityUpdated(false);
            cell.Recycle();
        }
    }
}
