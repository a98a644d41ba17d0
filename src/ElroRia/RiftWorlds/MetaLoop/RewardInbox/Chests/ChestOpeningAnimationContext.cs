/*
 * Carries what the chest-opening animation popup needs: the chest, the image the animation starts
 * from, its rarity and the action to run for collecting.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Entities;
using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.RewardInbox.Chests
{
    public class ChestOpeningAnimationContext : TransitionContext
    {
        /// <summary>
        /// Chest is null when the crown chest panel builds this; all values are set only here,
        /// since the setters are private.
        /// </summary>
        public ChestOpeningAnimationContext(
            ChestEntity chest,
            Image sourceImage,
            ChestRarities rarity,
            GenericAction onCollectChestAction)
        {
            Chest = chest;
            SourceImage = sourceImage;
            Rarity = rarity;
            OnCollectChestAction = onCollectChestAction;
        }

        public ChestEntity Chest { get; private set; }
        public Image SourceImage { get; private set; }
        public ChestRarities Rarity { get; private set; }
        public GenericAction OnCollectChestAction { get; private set; }
    }
}
