/*
 * A stack that, when triggered, refills every Stack under the hero's GameObject and heals the hero
 * in proportion to how many stacks were held before the refill. Start collects those stacks once
 * through HeroGameObjectManager. The heal is built by DamageCalculationService with the hero as
 * both source and receiver, and sent through ApplyHealSignal.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks
{
	[ReactExpose("Skills/Stacks/", false, "")]
	public class ColdSnap : ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Stacks.Stack, IBalancingUser, IBalancingUser<BuffBalancing>
    {
		private BuffBalancing buffBalancing;
        Stack[] stackList;

		BuffBalancing IBalancingUser<BuffBalancing>.Balancing {
			set { this.buffBalancing = value; }
		}

        public void Start()
        {
            GameObject heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(this.Hero.InGameId);

            // Because ColdSnap derives from Stack, GetComponentsInChildren also returns it when it
            // sits under the hero object. Stacks added later are not in the list.
            this.stackList = heroGameObject.GetComponentsInChildren<Stack>();
        }

        public void FillHeroStacksAndHeal()
        {
            // Before Start runs, the list is null and only a log line is written.
            if (this.stackList != null)
            {
                int quantity = 0;

                // Each stack is read before it is refilled; the counts are summed, so
                // the total across all stacks reaches HealSelf.
                for (int i = 0; i < this.stackList.Length; i++)
                {
                    quantity += this.stackList[i].CurrentStacks;

                    this.stackList[i].FillStack();
                }

                HealSelf(quantity);
            }
            else
            {
                Log.Info(LogCategory.BATTLE, (short)BattlePart.SKILLS, "Hero stacks not found");
            }
        }

        private void HealSelf(int quantity)
        {
            // A BaseHealth of 1000, 3 stacks and a BuffAmount of 0.02 heal 60; zero stacks heal 0.
            var amount = this.Hero.BaseHealth * quantity * buffBalancing.BuffAmount;
            HealVO healVo = ServiceRegistry.Get<DamageCalculationService>().CreateHeal(this.reactData.Hero, this.reactData.Hero, amount);
            SignalRegistry<HealVO>.Get<ApplyHealSignal>().Dispatch(healVo);
        }
	}
}
