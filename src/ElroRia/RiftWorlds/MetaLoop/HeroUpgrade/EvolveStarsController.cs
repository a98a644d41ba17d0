/*
 * Star row that keeps the base spawning behaviour and the same prefab but uses a larger preferred
 * size of 32 by 31.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class EvolveStarsController : BaseStarsController
    {
        protected override float PreferredHeight
        {
            get { return 31; }
        }

        protected override float PreferredWidth
        {
            get { return 32; }
        }
    }
}
