/*
 * Listens for hero selection and selection reset signals and draws one red line from the selected
 * hero to its closest preferred enemy target. A selection does not draw at once: OnSelectHero
 * stores the hero id and a frame countdown, and Update counts it down and draws on the frame it
 * reaches zero. A reset signal removes all lines at once. The lines are held by the controller
 * that the child view creates and updates every frame.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using UnityEngine;
using Object = System.Object;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.PathVisualization
{
    public class PathVisualizationMediator : MonoBehaviour
    {
        private PathVisualizationView pathVisualizationView;
        private PathVisualizationController pathVisualizationController;
        /// <summary>
        /// Frames left before the pending path is drawn; a selection sets it to 3.
        /// </summary>
        private int remainingUpdatesToShowPath;
        /// <summary>
        /// Id of the hero whose path is waiting to be drawn, or -1 when nothing is pending.
        /// </summary>
        private int heroIngameIdToShowPath;

        public void Awake()
        {
            heroIngameIdToShowPath = -1;

            // The controller read on the next line is the one the view creates in its own Awake.
            pathVisualizationView = gameObject.GetComponentInChildren<PathVisualizationView>();
            pathVisualizationController = pathVisualizationView.PathVisualizationController;
        }

        public void OnEnable()
        {
            // Listeners are added here and removed in OnDisable, so a disabled mediator receives
            // no signals.
            SignalRegistry<int>.Get<HeroSelectSignal>().AddListener(OnSelectHero);
            SignalRegistry.Get<SelectionResetSignal>().AddListener(OnSelectionReset);
        }

        public void OnDisable()
        {
            SignalRegistry<int>.Get<HeroSelectSignal>().RemoveListener(OnSelectHero);
            SignalRegistry.Get<SelectionResetSignal>().RemoveListener(OnSelectionReset);
        }

        private void OnSelectHero(int heroIngameId)
        {
            // Example: the signal sets 3, and the next Updates count down to 2, 1 and 0, so the
            // path is drawn on the third Update. A second selection before then restarts the
            // countdown with the new id, so only the last selection is drawn.
            remainingUpdatesToShowPath = 3;
            heroIngameIdToShowPath = heroIngameId;
        }

        private void OnSelectionReset()
        {
            pathVisualizationController.RemoveAllPathLines();
        }

        private void Update()
        {
            // An id of -1 means nothing is pending, so the counter is left alone.
            if (remainingUpdatesToShowPath > 0 && heroIngameIdToShowPath != -1)
            {
                remainingUpdatesToShowPath--;

                if (remainingUpdatesToShowPath <= 0)
                {
                    ShowHeroPath(heroIngameIdToShowPath);
                    // Clearing the id stops further drawing until the next selection signal.
                    heroIngameIdToShowPath = -1;
                }
            }
        }

        private void ShowHeroPath(int heroIngameId)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();

            // Old lines are removed first, so only one path is shown at a time.
            pathVisualizationController.RemoveAllPathLines();

            var heroInfo = heroSpawnService.GetHero<IAttacker>(heroIngameId);
            // Enemies are looked up relative to the selected hero's team.
            var enemyHeroes = heroSpawnService.GetSpawnedEnemyHeroes<ITarget>(heroInfo.Team); 
            var closestEnemyHero = TargetingHelper.GetClosestPreferedTarget(heroInfo, (Communication.Helpers.InternalList<ITarget>) enemyHeroes);

            if (heroInfo != null && closestEnemyHero != null)
            {
                pathVisualizationController.AddPathLine(heroInfo.Position.ToVector3(), closestEnemyHero.Position.ToVector3(), Color.red);
            }
        }
    }
}
