using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Animation
{
    public static class AnimationHelper
    {
        /// <summary>
        /// How many icons an animation shows for an amount: the amount itself, capped at maximum and
        /// never below zero.
        /// </summary>
        public static int AmountToShow(int amount, int maximum)
        {
            return Mathf.Clamp(amount, 0, maximum);
        }
    }
}
