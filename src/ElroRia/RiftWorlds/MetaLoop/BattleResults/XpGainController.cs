/*
 * Shows the XP each hero gained in a battle as a grid of cells. UpdateData stores the entries and
 * creates a new animator, which PlayAnimations and MoveOut then use, so UpdateData must come
 * first. PlayAnimations spawns one cell per entry, lays them out through the animator and opens
 * the hero details dialog when a hero is pressed.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.Rewards;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults
{
	public class XpGainController : BaseUI
	{
		[SerializeField]
		private GameObject cellPrefab;

		private GridAnimationController animator;

		private IReadyOnlyList<HeroXpGainVO> xpGain;

		public void UpdateData(IReadyOnlyList<HeroXpGainVO> heroXpGain)
		{
			xpGain = heroXpGain;
			// A new animator on each update drops the earlier one, so MoveOut only affects cells
			// laid out after this call.
			animator = new GridAnimationController();
		}

		public void PlayAnimations()
		{
			List<GameObject> list = new List<GameObject>();
			for (int i = 0; i < xpGain.Count; i++)
			{
				GameObject gameObject = cellPrefab.Spawn(base.transform);
				gameObject.GetComponent<XpGainCell>().UpdateView(xpGain[i]);
				gameObject.GetComponent<XpGainCell>().OnHeroPressedAction = OnHeroPressedAction;
				list.Add(gameObject);
			}
			// The cell size is taken from the prefab's RectTransform, so every cell gets the same
			// slot size.
			animator.Configure(list, base.rectTransform, cellPrefab.GetComponent<RectTransform>().sizeDelta, new Vector2(4f, 2f));
			animator.InitialLayout();
		}

		private void OnHeroPressedAction(HeroVO heroVo)
		{
			// The details dialog gets every hero id from this result in entry order, along with
			// the id of the pressed hero.
			IReadyOnlyList<long> heroCollection = GetHeroCollection();
			HeroContext openHeroDetailContext = new HeroContext(heroVo.Id, heroCollection);
			SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.HeroDetails, openHeroDetailContext);
		}

		private IReadyOnlyList<long> GetHeroCollection()
		{
			List<long> list = new List<long>(xpGain.Count);
			for (int i = 0; i < xpGain.Count; i++)
			{
				list.Add(xpGain[i].Hero.Id);
			}
			return list.ToReadOnly();
		}

		public void MoveOut(Action onComplete)
		{
			animator.MoveOut(onComplete);
		}
	}
}
