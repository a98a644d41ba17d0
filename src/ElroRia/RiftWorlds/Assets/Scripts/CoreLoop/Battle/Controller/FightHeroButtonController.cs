/*
 * Keeps one ultimate-skill button per hero, keyed by the hero's in-game id. CreateAndRegister
 * instantiates a button from the prefab, sets its hero icon and ultimate skill, parents it under
 * this object and hooks its click. A click deactivates every other button, toggles the clicked
 * one, and, when the hero has an ultimate, dispatches the request signal with the new state.
 * Register and UnRegister attach and detach handlers for health changes, which show a skull icon
 * at zero health, and for finished ultimates, which are forwarded to every button. Awake has to
 * run first, because it creates the dictionary and fetches the skill service.
 */
#region

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.impl;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using UnityEngine;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Controller
{
	public class FightHeroButtonController : MonoBehaviour
	{
		[SerializeField]
		private FightHeroButton Prefab;

		private IteratableDictionary<int, FightHeroButton> fightHeroButtons;

		private BattleSkillService battleSkillService;
		
		private void Awake()
		{
			fightHeroButtons = new IteratableDictionary<int, FightHeroButton>();
			battleSkillService = ServiceRegistry.Get<BattleSkillService>();
		}

		public void Register()
		{
			SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(UpdateHealthValue);
			SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);
		}

		public void UnRegister()
		{
			SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().RemoveListener(UpdateHealthValue);
			SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().RemoveListener(OnUltimateSkillFinished);
		}

		public void SetVisible(bool visible)
		{
			foreach (var button in fightHeroButtons.Values)
			{
				button.gameObject.SetActive(visible);
			}
		}

		/// <summary>
		/// Destroys the button objects and empties the dictionary.
		/// </summary>
		public void Clear()
		{
			foreach (FightHeroButton button in fightHeroButtons.Values)
			{
				Destroy(button.gameObject);
			}
			fightHeroButtons.Clear();
		}

		public FightHeroButton CreateAndRegister(int heroIngameId)
		{
			FightHeroButton btn = Create(heroIngameId);
			btn.transform.SetParent(transform, false);
			// Keyed by the id that Create stored on the button.
			fightHeroButtons.Add(btn.InGameId, btn);
			btn.OnButtonClick += OnUltimateSkillClicked;
			return btn;
		}

		/// <summary>
		/// Builds a button without parenting, tracking or a click handler; only CreateAndRegister
		/// adds those. If the hero has no ultimate, a warning is logged and the button gets no
		/// skill.
		/// </summary>
		public FightHeroButton Create(int heroIngameId)
		{
			FightHeroButton btn = Instantiate(Prefab);
			btn.InGameId = heroIngameId;

			HeroAdapter heroAdapter = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(heroIngameId);
			btn.SetHeroImage(AssetsDatabase.HeroIconProvider.GetAsset(heroAdapter.ConfigurationId));

			IReactSkillEntity ultimateSkill = battleSkillService.GetUltimateSkill(heroAdapter);
			if (ultimateSkill == null)
			{
				Log.Warning(LogCategory.Battle, 4, "There is no skill for hero :" + heroAdapter.HeroId);
			}
			else
			{
				btn.SetSkill(ultimateSkill);
			}

			return btn;
		}

		private void OnUltimateSkillClicked(int ingameId)
		{
			// Deactivates every other button, so at most one stays selected.
			var enumerator = fightHeroButtons.GetCachedEnumerator();
			while (enumerator.MoveNext())
			{
				var item = enumerator.Current.Value;
				if (item.InGameId != ingameId)
				{
					enumerator.Current.Value.Deactivate();
				}
			}
			var fightHeroButton = fightHeroButtons[ingameId];
			// A button already in the queue is switched off by the click; one not in the queue is
			// switched on.
			bool isActive = !fightHeroButton.IsInQueue;
			if (isActive)
			{
				fightHeroButton.Activate();
			}
			else
			{
				fightHeroButton.Deactivate();
			}
			HeroAdapter hero = ServiceRegistry.Get<HeroSpawnService>().GetHero<HeroAdapter>(ingameId);
			// The button toggles even when no signal is sent for a hero without an ultimate.
			if (hero != null && battleSkillService.HasUltimateSkill(hero))
			{
				SignalRegistry<int, bool>.Get<UltimateSkillRequestedSignal>().Dispatch(ingameId, isActive);
			}
		}

		private void UpdateHealthValue(HeroHealthChangedVO healthChangeVo)
		{
			IBattleHeroEntity hero = ServiceRegistry.Get<HeroSpawnService>().GetHero<IBattleHeroEntity>(healthChangeVo.TargetIngameId);
			// The cast makes this a float division: a Health of 0 against a BaseHealth of 500
			// gives 0, which shows the skull. Only ratios at or below 0 have an effect.
			var heroHealthRatio = ((float) hero.Health / hero.BaseHealth);
			if (fightHeroButtons.ContainsKey(healthChangeVo.TargetIngameId))
			{
				if (heroHealthRatio <= 0)
				{
					fightHeroButtons[healthChangeVo.TargetIngameId].ActivateSkullIcon();
				}
			}
		}
		
		/// <summary>
		/// Every button receives the finished skill.
		/// </summary>
		private void OnUltimateSkillFinished(IReactSkillEntity skill)
		{
			foreach (FightHeroButton btn in fightHeroButtons.Values)
			{
				btn.OnUltimateSkillFinished(skill);
			}
		}
	}
}
