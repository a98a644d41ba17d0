/*
 * Draws one leaderboard row showing the name, score and rank. It compares the row's player id with
 * the current player, fetched once in Awake, to choose the highlighted background. Selection hides
 * both backgrounds, and deselection restores the one that matches ownership.
 */
using DG.Tweening;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;


namespace ElroRia.RiftWorlds.MetaLoop.Common.Leaderboards
{
    /**
     * View of LeaderboardItemView, which can have different layouts for LeaderboardItemView DataViewModels.
     */
    public class LeaderboardItemView : ScrollListCellView<ILeaderboardItem>
    {
        /// <summary>
        /// Holds the current player's id only on the player's own row, and -1 on all others; the
        /// list controller compares it to decide whether the player's row is on screen.
        /// </summary>
        public long playerId;

        private Image background;
        private Image backgroundPlayer;

        private BaseLabel playerName;
        protected BaseLabel playerScore;
        protected BaseLabel playerRank;

        private bool isOwnPlayer;
        private PlayerVO currentPlayer;


        protected override void Awake()
        {
            base.Awake();

            Button = GetComponent<BaseButton>();

            SelectedBackground = GetGameObject("SelectedBackground");
            background = this.GetUIComponent<Image>("Background");
            backgroundPlayer = this.GetUIComponent<Image>("BackgroundPlayer");

            playerName = this.GetUIComponent<BaseLabel>("PlayerNameLabel");
            playerScore = this.GetUIComponent<BaseLabel>("ScoreLabel");

            playerRank = this.GetUIComponent<BaseLabel>("RankLabel");

            // A snapshot taken once; UpdateView compares every row against it.
            currentPlayer = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
        }

        public override void UpdateView(ILeaderboardItem rank)
        {
            // The own row shows the name from the current player record, not the name in the row
            // data.
            if (rank.PlayerId == currentPlayer.Id)
            {
                playerId = currentPlayer.Id;
                isOwnPlayer = true;
                playerName.SetLabel(currentPlayer.Name);
            }
            else
            {
                playerId = -1;
                isOwnPlayer = false;
                playerName.SetLabel(rank.Name);
            }
            UpdateBackground();
            setPlayerRank(rank);
        }

        /// <summary>
        /// Virtual so subclasses can format the rank differently; the base wraps it in a white
        /// rich-text color tag.
        /// </summary>
        protected virtual void setPlayerRank(ILeaderboardItem rank)
        {
            playerRank.SetLabel("<color=#FFFFFF>" + rank.Rank + "</color>");
        }

        public override void SetSelected(bool selected)
        {
            base.SetSelected(selected);

            // A selected row shows neither background; deselecting brings back the one that
            // matches ownership.
            if (selected)
            {
                background.gameObject.SetActive(false);
                backgroundPlayer.gameObject.SetActive(false);
            }
            else
            {
                UpdateBackground();
            }
        }

        private void UpdateBackground()
        {
            // Guards calls made before Awake has looked up the backgrounds.
            if (background == null)
            {
                return;
            }

            if (isOwnPlayer)
            {
                background.gameObject.SetActive(false);
                backgroundPlayer.gameObject.SetActive(true);
            }
            else
            {
                background.gameObject.SetActive(true);
                backgroundPlayer.gameObject.SetActive(false);
            }
        }
    }
}
