/*
 * Rank badge whose two sprites are set in the inspector. SetRank shows the first-place sprite with
 * no number for rank 1. Every other rank gets the other sprite with the number written on it.
 */
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.PointEvent
{
    public class PointEventRankContainer : BaseUI
    {
        [SerializeField] private Sprite FirstRankSprite;
        [SerializeField] private Sprite OtherRankSprite;

        private Image rankImage;
        private BaseLabel rankLabel;

        protected override void Awake()
        {
            base.Awake();

            rankImage = GetUIComponent<Image>("RankImage");
            rankLabel = GetUIComponent<BaseLabel>("RankLabel");
        }

        public void SetRank(int rank)
        {
            // Only exactly 1 takes the first-place branch. Zero, negative and larger ranks all
            // show the number.
            if (rank == 1)
            {
                rankLabel.SetVisible(false);
                rankImage.sprite = FirstRankSprite;
            }
            else
            {
                rankLabel.SetVisible(true);
                rankImage.sprite = OtherRankSprite;
                rankLabel.SetLabel(rank.ToString());
            }
        }
    }
}
