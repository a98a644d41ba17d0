/*
 * Fills a panel with one pooled DeadHeroIcon per defeated hero, animates those cells in, and then
 * animates them out toward a target. SetHeroes must run before either animation, since both walk
 * the list it builds. Each animation staggers the cells by index and hangs its completion on the
 * last cell's tween. That tween ends last because every tween has the same duration and the last
 * cell has the largest delay.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.api;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults
{
    public class DefeatedHeroesPanel : BaseUI
    {
        [SerializeField] private GameObject heroCellPrefab;
        private List<DeadHeroIcon> heroCells;
        
        public void SetHeroes(IReadyOnlyList<HeroVO> heroesDefeated)
        {
            // Each call replaces the list with a new one sized to the incoming heroes.
            heroCells = new List<DeadHeroIcon>(heroesDefeated.Count);
            for(var i = 0; i < heroesDefeated.Count; i++)
            {
                var spawnObject = heroCellPrefab.Spawn(transform);
                var cell = spawnObject.GetComponent<DeadHeroIcon>();
                cell.SetHero(heroesDefeated[i]);
                heroCells.Add(cell);
            }
        }

        public void AnimateIn(System.Action onHeroesEntered)
        {
            for(var i = 0; i < heroCells.Count; i++)
            {
                // Each cell grows from zero over 0.1 s, starting 0.02 s after the one before. With
                // 5 heroes the last cell starts at 0.08 s, so onHeroesEntered fires at 0.18 s.
                var entranceTween = heroCells[i].transform.DOScale(Vector3.zero, .1f).From().SetDelay(i * 0.02f);
                if(i == heroCells.Count - 1)
                {
                    entranceTween.OnComplete(onHeroesEntered.Invoke);
                }
            }
        }

        public void AnimateOutTo(Transform target, float baseDelay, Action onHeroExited, Action onHeroesExited)
        {
            for(var i = 0; i < heroCells.Count; i++)
            {
                var heroTransform = heroCells[i].transform;
                // Example: baseDelay 1 with 3 heroes gives delays of 1, 1.2 and 1.4 s, and the
                // group finishes at 1.8 s.
                var delay = i * .2f + baseDelay;
                var exitDuration = .4f;
                var exitTween = heroTransform.DOMove(target.position, exitDuration)
                                             .SetDelay(delay)
                                             .SetEase(Ease.OutSine);
                heroTransform.DOScale(0, exitDuration).SetDelay(delay);
                if(i == heroCells.Count - 1)
                {
                    // The last cell reports its own arrival before the whole group's, so
                    // onHeroExited runs once for every cell.
                    exitTween.OnComplete(() =>
                    {
                        onHeroExited.Invoke();
                        onHeroesExited.Invoke();
                    });
                }
                else
                {
                    exitTween.OnComplete(onHeroExited.Invoke);
                }
            }
        }
    }
}
