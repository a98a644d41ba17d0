// Stand-in for EnhancedScroller (the game's modified copy): EnhancedScroller, the list of recycled cell views on a ScrollRect.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// A list on the ScrollRect of the same object. Its delegate gives the number of cells, their sizes along
    /// the scroll direction and their views, which are laid out one after another inside the scroll rect's
    /// content, from the top or from the left. Nothing is drawn here, so every cell counts as visible:
    /// ReloadData places a view for every data index. The scroll position is the scroll rect's normalized
    /// position; jumps set it at once.
    /// </summary>
    public class EnhancedScroller : MonoBehaviour
    {
        public enum ScrollDirectionEnum
        {
            Vertical,
            Horizontal
        }

        /// <summary>
        /// How a jump moves; nothing animates here, so every jump is immediate.
        /// </summary>
        public enum TweenType
        {
            immediate
        }

        public ScrollDirectionEnum scrollDirection;

        /// <summary>
        /// Called for each view placed (active) and each view recycled (not active).
        /// </summary>
        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;

        public ScrollerScrolledDelegate scrollerScrolled;

        private IEnhancedScrollerDelegate scrollerDelegate;
        private bool reloadPending;
        private ScrollRect scrollRect;
        private readonly List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();
        // Where each cell starts from the start of the list, and its size, as of the last ReloadData.
        private readonly List<float> cellStarts = new List<float>();
        private readonly List<float> cellSizes = new List<float>();

        /// <summary>
        /// The data source; setting it makes the scroller reload on its next frame unless ReloadData runs first.
        /// </summary>
        public IEnhancedScrollerDelegate Delegate
        {
            get { return scrollerDelegate; }
            set
            {
                scrollerDelegate = value;
                reloadPending = true;
            }
        }

        public int NumberOfCells
        {
            get { return scrollerDelegate != null ? scrollerDelegate.GetNumberOfCells(this) : 0; }
        }

        /// <summary>
        /// The game's addition: whether the content is larger than the view along the scroll direction.
        /// </summary>
        public bool CanScroll
        {
            get { return ContentSize > ViewSize; }
        }

        private bool IsVertical
        {
            get { return scrollDirection == ScrollDirectionEnum.Vertical; }
        }

        private ScrollRect Scroll
        {
            get
            {
                if (scrollRect == null)
                {
                    scrollRect = GetComponent<ScrollRect>();
                    if (scrollRect != null)
                    {
                        scrollRect.onValueChanged.AddListener(OnScrollRectValueChanged);
                    }
                }
                return scrollRect;
            }
        }

        private float ContentSize
        {
            get
            {
                RectTransform container = GetContainer();
                if (container == null)
                {
                    return 0f;
                }
                return IsVertical ? container.rect.height : container.rect.width;
            }
        }

        private float ViewSize
        {
            get
            {
                RectTransform view = transform as RectTransform;
                if (view == null)
                {
                    return 0f;
                }
                return IsVertical ? view.rect.height : view.rect.width;
            }
        }

        private void Awake()
        {
            // Hooks the scroll rect's changes for scrollerScrolled.
            ScrollRect hooked = Scroll;
        }

        private void Update()
        {
            if (reloadPending && scrollerDelegate != null)
            {
                ReloadData();
            }
        }

        /// <summary>
        /// The game's addition: the scroll rect's content, which holds the placed cell views.
        /// </summary>
        public RectTransform GetContainer()
        {
            ScrollRect scroll = Scroll;
            return scroll != null ? scroll.content : null;
        }

        /// <summary>
        /// Recycles every placed view, then asks the delegate for the cells again, sizes the content to hold
        /// them and places a view for each data index in order. The scroll position is kept.
        /// </summary>
        public void ReloadData()
        {
            reloadPending = false;
            RecycleAllCellViews();
            cellStarts.Clear();
            cellSizes.Clear();

            RectTransform container = GetContainer();
            if (container == null)
            {
                Debug.LogError(name + ": the scroller has no ScrollRect with a content to hold its cells");
                return;
            }
            if (scrollerDelegate == null)
            {
                return;
            }

            int count = scrollerDelegate.GetNumberOfCells(this);
            float total = 0f;
            for (int i = 0; i < count; i++)
            {
                float size = scrollerDelegate.GetCellViewSize(this, i);
                cellStarts.Add(total);
                cellSizes.Add(size);
                total += size;
            }
            container.SetSizeWithCurrentAnchors(IsVertical ? RectTransform.Axis.Vertical : RectTransform.Axis.Horizontal, total);

            for (int i = 0; i < count; i++)
            {
                EnhancedScrollerCellView cellView = scrollerDelegate.GetCellView(this, i, i);
                if (cellView == null)
                {
                    continue;
                }
                // A delegate may hand out a recycled view without asking GetCellView.
                recycledCellViews.Remove(cellView);
                cellView.dataIndex = i;
                cellView.cellIndex = i;
                cellView.transform.SetParent(container, false);
                cellView.transform.SetAsLastSibling();
                cellView.gameObject.SetActive(true);
                Place(cellView, cellStarts[i], cellSizes[i], container.rect);
                cellView.active = true;
                activeCellViews.Add(cellView);
                if (cellViewVisibilityChanged != null)
                {
                    cellViewVisibilityChanged(cellView);
                }
            }
        }

        /// <summary>
        /// A recycled view of the prefab's cell identifier (the prefab's name when it has none), else a new
        /// copy of the prefab, made at the scene's root (so it wakes even while the list is hidden) and then
        /// put under the container.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            string identifier = string.IsNullOrEmpty(cellPrefab.cellIdentifier) ? cellPrefab.name : cellPrefab.cellIdentifier;
            recycledCellViews.RemoveAll(view => view == null);
            for (int i = 0; i < recycledCellViews.Count; i++)
            {
                EnhancedScrollerCellView recycled = recycledCellViews[i];
                if (recycled.cellIdentifier == identifier)
                {
                    recycledCellViews.RemoveAt(i);
                    recycled.transform.SetParent(GetContainer(), false);
                    recycled.gameObject.SetActive(true);
                    return recycled;
                }
            }
            EnhancedScrollerCellView cellView = Instantiate(cellPrefab);
            cellView.transform.SetParent(GetContainer(), false);
            cellView.cellIdentifier = identifier;
            return cellView;
        }

        /// <summary>
        /// Scrolls so that the point at cellOffset (0 its start, 1 its end) of the cell lies at scrollerOffset
        /// (0 the start, 1 the end) of the view, as far as the content allows. There is no spacing between
        /// cells here, so useSpacing changes nothing.
        /// </summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true, TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            if (cellStarts.Count > 0)
            {
                int index = Mathf.Clamp(dataIndex, 0, cellStarts.Count - 1);
                SetScrollPosition(cellStarts[index] + cellOffset * cellSizes[index] - scrollerOffset * ViewSize);
            }
            if (jumpComplete != null)
            {
                jumpComplete();
            }
        }

        /// <summary>
        /// The game's addition: scrolls back to the start of the list (the top, or the left).
        /// </summary>
        public void JumpToStart(TweenType tweenType = TweenType.immediate, float tweenTime = 0f)
        {
            SetScrollPosition(0f);
        }

        // Hides every placed view: it leaves the container for the scroller itself, inactive, until
        // GetCellView hands it out again.
        private void RecycleAllCellViews()
        {
            for (int i = 0; i < activeCellViews.Count; i++)
            {
                EnhancedScrollerCellView cellView = activeCellViews[i];
                if (cellView == null || !cellView.active)
                {
                    continue;
                }
                cellView.active = false;
                cellView.transform.SetParent(transform, false);
                cellView.gameObject.SetActive(false);
                recycledCellViews.Add(cellView);
                if (cellViewVisibilityChanged != null)
                {
                    cellViewVisibilityChanged(cellView);
                }
            }
            activeCellViews.Clear();
        }

        // Puts the view's rectangle at its place in the content: along the scroll direction from the start,
        // centred across it.
        private void Place(EnhancedScrollerCellView cellView, float start, float size, Rect content)
        {
            RectTransform rect = cellView.rectTransform;
            Vector2 pivot = rect != null ? rect.pivot : new Vector2(0.5f, 0.5f);
            Vector2 cellSize = rect != null ? rect.rect.size : Vector2.zero;
            Vector3 position = cellView.transform.localPosition;
            if (IsVertical)
            {
                position.x = content.center.x + (pivot.x - 0.5f) * cellSize.x;
                position.y = content.yMax - start - (1f - pivot.y) * size;
            }
            else
            {
                position.x = content.xMin + start + pivot.x * size;
                position.y = content.center.y + (pivot.y - 0.5f) * cellSize.y;
            }
            cellView.transform.localPosition = position;
        }

        // The distance in pixels from the start of the list to the start of the view.
        private float ScrollPosition
        {
            get
            {
                float hidden = ContentSize - ViewSize;
                ScrollRect scroll = Scroll;
                if (hidden <= 0f || scroll == null)
                {
                    return 0f;
                }
                return IsVertical ? (1f - scroll.verticalNormalizedPosition) * hidden : scroll.horizontalNormalizedPosition * hidden;
            }
        }

        private void SetScrollPosition(float position)
        {
            ScrollRect scroll = Scroll;
            if (scroll == null)
            {
                return;
            }
            float hidden = ContentSize - ViewSize;
            float fraction = hidden > 0f ? Mathf.Clamp01(position / hidden) : 0f;
            if (IsVertical)
            {
                // The scroll rect counts from the bottom: 1 is the top.
                scroll.verticalNormalizedPosition = 1f - fraction;
            }
            else
            {
                scroll.horizontalNormalizedPosition = fraction;
            }
        }

        private void OnScrollRectValueChanged(Vector2 normalizedPosition)
        {
            if (scrollerScrolled != null)
            {
                scrollerScrolled(this, normalizedPosition, ScrollPosition);
            }
        }
    }
}
