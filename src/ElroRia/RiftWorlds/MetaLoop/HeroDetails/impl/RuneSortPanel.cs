/*
 * Gathers the rune sort buttons and the sort-direction button under this UI and exposes them
 * through the category and direction selector interfaces. Awake subscribes to every RuneSortButton
 * that GetUIComponents finds and forwards its category to OnSortCategoryChanged. It also hooks up
 * the direction button at Content/SortingButtonDirection. SortDirection reads and writes straight
 * through to that button, so it can only be used after Awake.
 */
using System.ComponentModel;
using ElroRia.RiftWorlds.Assets.Scripts.UI;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.impl
{
    public class RuneSortPanel : BaseUI, IRuneSortCategorySelector, ISortDirectionSelector, ISortable
    {
        SortDirectionButton sortDirectionButton;

        public RuneSortPanel()
        {
        }

        public ListSortDirection SortDirection
        {
            get { return sortDirectionButton.SortDirection; }
            set { sortDirectionButton.SortDirection = value; }
        }

        public GenericAction<ListSortDirection> OnSortDirectionChanged
        {
            get;
            set;
        }

        public GenericAction<RuneSortCategories> OnSortCategoryChanged
        {
            get;
            set;
        }

        protected override void Awake()
        {
            base.Awake();

            var sortButtons = GetUIComponents<RuneSortButton>();
            for (int i = 0; i < sortButtons.Count; i++)
            {
                RuneSortButton runeSortButton = sortButtons[i];
                runeSortButton.OnPressed += OnSortButtonPressed;
            }

            sortDirectionButton = GetUIComponent<SortDirectionButton>("Content/SortingButtonDirection");
            // The lambda reads the property when a change happens, so a delegate assigned after
            // Awake is still called. It is invoked directly, not through
            // GenericEventHandlerHelper.
            sortDirectionButton.OnSortDirectionChanged += (direction) => OnSortDirectionChanged(direction);
        }

        void OnSortButtonPressed(RuneSortCategories runeSortCategory)
        {
            GenericEventHandlerHelper.Fire(OnSortCategoryChanged, runeSortCategory);
        }
    }
}
