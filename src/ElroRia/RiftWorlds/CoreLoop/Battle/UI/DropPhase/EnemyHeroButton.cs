/*
 * Shows an enemy hero's level as a plain number on the shared hero button, taken from the hero VO,
 * and never marks it as max level.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.UI.DropPhase
{
    public class EnemyHeroButton : BaseHeroButton
    {
        [SerializeField] protected global::ElroRia.RiftWorlds.UI.BaseLabel levelText;

        public override void UpdateView(HeroVO hero)
        {
            base.UpdateView(hero);
            SetLevel(hero.Level);
        }

        public void SetLevel(int level)
        {
            // The max flag is always false for enemy buttons; the text label is set separately
            // from the base state.
            base.SetLevel(level, false);
            levelText.SetLabel(level.ToString());
        }

    }
}
