/*
 * Keeps one selected hero and drag-and-drop moves consistent across several hero grids. Grids are
 * collected with AddGrid, then Register subscribes to their drag-start, drop and click events. A
 * drag start remembers the source grid, and the drop then either reorders heroes in that grid or
 * moves the hero to the target grid through the grids' responders. Selection changes are reported
 * through OnHeroSelected, with -1 meaning no hero.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.MetaLoop.TeamSelection;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.TeamSetup
{
    /// <summary>
    /// Controls the logic in between two or more HeroGridController.
    /// Its used to sync clicking another hero while having a selected hero
    /// and to coordinate drag-and-drop across those HeroGrids.
    /// </summary>
    public class HeroExchangeController
    {
        /// <summary>
        /// Raised with the new selected hero id whenever a click, SelectHero or ClearSelection
        /// changes it; -1 means the selection was cleared.
        /// </summary>
        public event Action<long> OnHeroSelected;

        public int CurrentActiveTeamId { get; private set; }

        private List<HeroManagementGridController> heroGrids;
        /// <summary>
        /// Grid where the current drag began; set by OnStartDragHero and reset to null at the end
        /// of every drop.
        /// </summary>
        private HeroManagementGridController startDragGrid;
        private long selectedHero;

        public HeroExchangeController()
        {
            CurrentActiveTeamId = -1;
            selectedHero = -1;
            heroGrids = new List<HeroManagementGridController>();
            // The grid list is still empty here and nothing can be subscribed yet, so this only
            // resets the id.
            ClearSelection();
        }

        public void AddGrid(HeroManagementGridController grid)
        {
            heroGrids.Add(grid);
        }

        /// <summary>
        /// Subscribes only grids already added, so every AddGrid call must come before this.
        /// </summary>
        public void Register()
        {
            for (int i = 0; i < heroGrids.Count; ++i)
            {
                HeroManagementGridController heroGrid = heroGrids[i];

                heroGrid.StartDragItem += OnStartDragHero;
                heroGrid.DropItem += OnDropHero;
                heroGrid.ClickItem += OnClickHero;
            }
        }

        public void UnRegister()
        {
            for (int i = 0; i < heroGrids.Count; ++i)
            {
                HeroManagementGridController heroGrid = heroGrids[i];

                heroGrid.StartDragItem -= OnStartDragHero;
                heroGrid.DropItem -= OnDropHero;
                heroGrid.ClickItem -= OnClickHero;
            }
        }

        public void ReloadAll()
        {
            for (int i = 0; i < heroGrids.Count; ++i)
            {
                HeroManagementGridController heroGrid = heroGrids[i];
                heroGrid.ReloadFromResponder();
            }
        }

        void OnStartDragHero(HeroManagementGridController sender, long heroId)
        {
            CurrentActiveTeamId = sender.CurrentTeamId;
            startDragGrid = sender;
        }

        void OnDropHero(HeroManagementGridController sender, long droppedHeroId, long droppedOverHeroId)
        {
            CurrentActiveTeamId = sender.CurrentTeamId;

            // A drop inside the grid the drag started from reorders heroes there instead of
            // exchanging them.
            if (startDragGrid == sender)
            {
                startDragGrid.Responder.RepositionHeroes(droppedOverHeroId, droppedHeroId);
                startDragGrid.ReloadFromResponder();
            }
            else if (sender.Responder.TryReplaceHero(droppedOverHeroId, droppedHeroId))
            {
                // The target grid accepted the hero, so it is removed from the source grid and
                // both grids are redrawn from their responders.
                startDragGrid.Responder.RemoveHero(droppedHeroId);
                startDragGrid.ReloadFromResponder();
                sender.ReloadFromResponder();

                // If the moved hero was the selected one, its highlight follows it: cleared in the
                // source grid, set in the target grid.
                if (selectedHero == droppedHeroId)
                {
                    startDragGrid.HeroSelectUpdate(-1);
                    sender.HeroSelectUpdate(droppedHeroId);
                }
            }

            startDragGrid = null;
        }

        public void ClearSelection()
        {
            for (int i = 0; i < heroGrids.Count; ++i)
            {
                heroGrids[i].HeroSelectUpdate(-1);
            }

            // Inform listeners that the selection was cleared
            selectedHero = -1;
            OnHeroSelected?.Invoke(selectedHero);
        }

        void OnClickHero(HeroGridController sender, long heroId)
        {
            CurrentActiveTeamId = sender.CurrentTeamId;

            for (int i = 0; i < heroGrids.Count; ++i)
            {
                HeroGridController heroGrid = heroGrids[i];

                // Only the other grids are cleared; the sender's own highlight is left as it is.
                if (heroGrid != sender)
                {
                    heroGrid.HeroSelectUpdate(-1);
                }
            }

            // Inform listeners that a new hero was clicked
            selectedHero = heroId;
            OnHeroSelected?.Invoke(selectedHero);
        }

        public long GetSelectedHeroId()
        {
            return selectedHero;
        }

        public void SelectHero(long heroId)
        {
            // Every grid receives the same id, unlike a click, which only clears the grids other
            // than the sender.
            for (var i = 0; i < heroGrids.Count; ++i)
            {
                var heroGrid = heroGrids[i];
                heroGrid.HeroSelectUpdate(heroId);
            }

            // Inform listeners that a new hero was selected
            selectedHero = heroId;
            OnHeroSelected?.Invoke(heroId);
        }
    }
}
