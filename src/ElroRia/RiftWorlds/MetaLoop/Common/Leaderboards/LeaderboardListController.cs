/*
 * Drives a scrolling leaderboard. Subclasses supply the prefab paths and the data request, and
 * pass results to OnLeaderboardLoaded. Ranks 1 to 3 each use their own cell prefab, and every
 * other rank uses key 0. The current player's position is found after each load, and the "you"
 * button appears only while a cell with the player's id reports that it has become inactive. The
 * "top" button shows once the scroll position passes 2.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards
{
    public class LeaderboardListController : ScrollListController<ILeaderboardItem>
    {
        /// <summary>
        /// Keyed by the values GetPrefab produces: 0 and each rank from 1 to 3 that can occur.
        /// </summary>
        private Dictionary<int, GameObject> cellPrefabs = new Dictionary<int, GameObject>();

        private BaseButton topButton;
        private BaseButton youButton;

        protected ILeaderboardItem selectedRank;

        protected long playerId;
        private int playerPosition = -1;

        protected override void Awake()
        {
            // Each path is loaded once here, and GetPrefab looks up the keys directly.
            var cellPrefabYears = GetCellPrefabPaths();
            foreach (KeyValuePair<int, string> entry in cellPrefabYears)
            {
                cellPrefabs[entry.Key] = ResourceManager.Get<GameObject>(entry.Value);
            }
            
            myScroller = this.GetUIComponent<EnhancedScroller>("ScrollRect");

            topButton = this.GetUIComponent<BaseButton>("TopButton");
            youButton = this.GetUIComponent<BaseButton>("YouButton");

            ButtonClickCallBack = new GenericAction<ILeaderboardItem>(OnRankItemButtonClick);

            // The controller is its own scroller delegate, so GetCellView and GetCellViewSize
            // serve the scroller's requests.
            myScroller.Delegate = this;
            myScroller.scrollerScrolled = OnScrollerScrolled;
            myScroller.cellViewVisibilityChanged = OnCellVisibityChanged;

            // Cached once and compared with each cell's playerId in the visibility callback.
            playerId = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Id;
        }

        protected virtual Dictionary<int, string> GetCellPrefabPaths()
        {
            return null;
        }

        public override EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
            var cellPrefab = GetPrefab(dataIndex);
            // Cells come from the pool and get the row's data through UpdateCell before being
            // returned.
            var cellGameObject = cellPrefab.Spawn();
            var cellView = cellGameObject.GetComponent<LeaderboardItemView>();
            
            cellView.transform.SetParent(myScroller.GetContainer(), false);

            UpdateCell(cellView, dataIndex, cellIndex);
            return cellView;
        }

        private GameObject GetPrefab(int dataIndex)
        {
            // Example: rank 2 uses key 2, and rank 15 uses key 0; any rank of 3 or less, including
            // 0 or below, is used as the key itself.
            var prefabYear = 0;
            if (data[dataIndex].Rank <= 3)
            {
                prefabYear = data[dataIndex].Rank;
            }
            return cellPrefabs[prefabYear];
        }

        public override float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            var cellPrefab = GetPrefab(dataIndex);
            // Heights come from the prefab, so the scroller can size rows it has not spawned.
            return cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
        }

        public virtual void RegisterView()
        {
            topButton.AddPressedListener(OnTopButtonClick);
            youButton.AddPressedListener(OnYouButtonClick);
        }

        public virtual void UnRegisterView()
        {
            topButton.RemovePressedListener(OnTopButtonClick);
            youButton.RemovePressedListener(OnYouButtonClick);
        }

        public override void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        protected void ClearLeaderboard()
        {
            UnSelect();
            // Passing an empty list, not null, leaves the scroller with zero rows.
            UpdateData(new List<ILeaderboardItem>());
        }

        public virtual void RequestLeaderboardData()
        {
        }

        protected void OnLeaderboardLoaded(List<ILeaderboardItem> ranks)
        {
            UpdateData(ranks);
            // Recomputed after every load; the "you" button stays hidden until a visibility change
            // shows it.
            playerPosition = GetCurrentPlayerPosition();
            youButton.SetVisible(false);
        }

        public virtual void SetPosition(Vector2 position)
        {
            GetComponent<RectTransform>().offsetMax = position;
        }

        public virtual void SetParent(Transform parent)
        {
            transform.SetParent(parent, false);
        }

        /// <summary>
        /// Linear search returning the first index with the current player's id, or -1 if the
        /// player is not listed.
        /// </summary>
        private int GetCurrentPlayerPosition()
        {
            var currentPlayer = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();

            var currentPlayerPosition = -1;
            for (var i = 0; i < data.Count; i++)
            {
                if (data[i].PlayerId == currentPlayer.Id)
                {
                    currentPlayerPosition = i;
                    break;
                }
            }

            return currentPlayerPosition;
        }

        private void OnTopButtonClick()
        {
            myScroller.JumpToDataIndex(0);
        }

        private void OnYouButtonClick()
        {
            // Does nothing when the player is not on the board.
            if (playerPosition != -1)
            {
                myScroller.JumpToDataIndex(playerPosition);
            }
        }

        protected virtual void OnRankItemButtonClick(ILeaderboardItem rank)
        {
            UIAudioManager.Instance.PlaySound(UISounds.Select);

            // Compares references: clicking the selected row again deselects it, and any other row
            // replaces the selection.
            if (selectedRank == rank)
            {
                selectedRank = null;
                UnSelect();
            }
            else
            {
                selectedRank = rank;
                SelectItem(rank);
            }
        }

        protected virtual void OnScrollerScrolled(EnhancedScroller scroller, Vector2 val, float scrollPosition)
        {
            // Shows the "top" button once the scroll position passes 2.
            var ranksAboveThandHidden = scrollPosition > 2.0f;
            topButton.SetVisible(ranksAboveThandHidden);
        }

        protected virtual void OnCellVisibityChanged(EnhancedScrollerCellView cellView)
        {
            // The cast assumes every cell prefab carries a LeaderboardItemView.
            var leaderboardCellView = (LeaderboardItemView) cellView;
            var isDataIndexThePlayerIndex = leaderboardCellView.playerId == playerId;

            // With the player absent the button stays hidden; otherwise only the player's own cell
            // toggles it, shown when that cell becomes inactive and hidden when it becomes active.
            if (playerPosition == -1)
            {
                youButton.SetVisible(false);
            }
            else if(isDataIndexThePlayerIndex && !leaderboardCellView.gameObject.activeInHierarchy)
            {
                youButton.SetVisible(true);
            }
            else if(isDataIndexThePlayerIndex && leaderboardCellView.gameObject.activeInHierarchy)
            {
                youButton.SetVisible(false);
            }
        }
    }
}
