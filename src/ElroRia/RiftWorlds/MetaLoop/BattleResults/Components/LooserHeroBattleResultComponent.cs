/*
 * Shows the leader hero's model in a stunned pose. Configure sets the hero from the context's
 * leader and plays the stun animation, and every later enable replays it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class LooserHeroBattleResultComponent : BaseUI, IBattleResultComponent
    {
        private HeroModelUI heroModel;

        protected override void Awake()
        {
            base.Awake();

            heroModel = this.GetUIComponent<HeroModelUI>("LooserModel");
        }

        public void Configure(ResultScreenContext context)
        {
            heroModel.SetHero(context.LeaderHero.ConfigId);

            heroModel.Model.PlayAnimation(HeroAnimationStates.Stun);
        }

        private void OnEnable()
        {
            // Guarded against enabling before a model exists. Idle is played first and Stun
            // second, so the model ends on the stun animation.
            if (heroModel.Model != null)
            {
                heroModel.Model.PlayAnimation(HeroAnimationStates.Idle);
                heroModel.Model.PlayAnimation(HeroAnimationStates.Stun);
            }
        }
    }
}
