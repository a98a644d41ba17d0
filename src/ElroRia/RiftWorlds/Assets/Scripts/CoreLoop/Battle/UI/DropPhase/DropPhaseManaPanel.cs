/*
 * Draws the player's drop mana (Teams.ALPHA) as a bar split into equal pieces. It listens for
 * UpdateDropManaSignal only while enabled. On each signal it reads the initial and remaining mana,
 * sizes the two bar sprites and places one separator per mana point. Separators come from a pool,
 * are reused across updates and are recycled on disable.
 */
namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase
{
    using System.Collections.Generic;

    using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
    using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
    using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.Helpers.Pooling;
    using ElroRia.RiftWorlds.UI;

    using UnityEngine;

    public class DropPhaseManaPanel : BaseUI
    {
        [SerializeField]
        private BaseLabel availableManaLabel;

        [SerializeField]
        private RectTransform bgManaSprite;

        [SerializeField]
        private RectTransform usedManaSprite;

        [SerializeField]
        private RectTransform totalManaSprite;

        [SerializeField]
        private GameObject separatorPrefab;

        [SerializeField]
        private Transform separatorFolder;

        /// <summary>
        /// Width of one mana point on the bar, and the total mana from the last update.
        /// </summary>
        private float pieceLength;
        private int totalMana;
        /// <summary>
        /// Pooled separators; this list only grows while the panel is enabled and is emptied in
        /// OnDisable.
        /// </summary>
        private List<GameObject> separators = new List<GameObject>();

        public DropPhaseManaPanel()
            : base()
        {
        }

        private void OnEnable()
        {
            SignalRegistry.Get<UpdateDropManaSignal>().AddListener(this.UpdateManaCounter);
        }

        protected override void OnDisable()
        {
            SignalRegistry.Get<UpdateDropManaSignal>().RemoveListener(this.UpdateManaCounter);
            
            for (int i = 0; i < this.separators.Count; i++)
            {
                this.separators[i].Recycle();
            }

            this.separators.Clear();

            base.OnDisable();
        }

        private void UpdateManaCounter()
        {
            this.totalMana = ServiceRegistry.Get<ManaService>().GetInitialMana(Teams.ALPHA);

            // With zero or less initial mana nothing is redrawn, which also avoids dividing by
            // zero below.
            if (this.totalMana <= 0)
            {
                return;
            }

            // Example: a background 300 wide with 10 mana gives a piece length of 30.
            this.pieceLength = this.bgManaSprite.rect.width / this.totalMana;

            int manaLeftToAllocate = ServiceRegistry.Get<ManaService>().GetRemainingMana(Teams.ALPHA);

            // Shows remaining over total, for example "4/10".
            this.availableManaLabel.SetLabel(manaLeftToAllocate.ToString() + "/" + this.totalMana);

            // usedManaSprite is sized by the remaining mana: 4 × 30 = 120.
            float usedSpriteSize = manaLeftToAllocate * this.pieceLength;

            this.usedManaSprite.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, usedSpriteSize);

            var currentPosition = this.totalManaSprite.anchoredPosition;
            // totalManaSprite starts where usedManaSprite ends (x = 120) and covers the spent
            // mana: (10 − 4) × 30 = 180, so the two together span all 300.
            currentPosition.x = usedSpriteSize;

            float totalManaSpriteSize = (this.totalMana - manaLeftToAllocate) * this.pieceLength;

            this.totalManaSprite.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, totalManaSpriteSize);
            this.totalManaSprite.anchoredPosition = currentPosition;

            this.UpdateSeparators();
        }

        private void UpdateSeparators()
        {
            float nextSeparatorXCoordinate = 0;
            // Separators go at pieceLength × (i + 1), so 30, 60, …, 300; the last one sits on the
            // right edge.
            for (int i = 0; i < this.totalMana; ++i)
            {
                nextSeparatorXCoordinate += this.pieceLength;
                if (this.separators.Count <= i)
                {
                    this.separators.Add(this.separatorPrefab.Spawn());
                }

                // With worldPositionStays set to false, the local position below is measured from
                // separatorFolder.
                this.separators[i].transform.SetParent(this.separatorFolder, false);
                this.separators[i].transform.localPosition = new Vector3(nextSeparatorXCoordinate, 0, 0);
            }
        }

    }
}
