/*
 * Shows runes in a scrolling grid, remembers which rune is selected and raises RunePressedEvent
 * with the pressed rune's data. Each cell's button is tagged and subscribed when the cell is
 * filled, and unsubscribed when its row goes inactive. While a rune is dragged, the highlight is
 * cleared and then restored from currentSelectedId. Scroll gestures that start on a button are
 * passed on to the scroller's ScrollRect so the grid still scrolls.
 */
using System.Collections.Generic;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.MetaLoop.Runes.Events;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
	public class RunesGridController : ScrollGridController<RuneVO>
	{
	    /// <summary>
	    /// Buttons currently bound to visible cells; RadioButtonSelection only updates buttons in
	    /// this list.
	    /// </summary>
	    protected List<RuneButton> scrollGridHeroViews;
	    /// <summary>
	    /// -1 means no rune is selected, the same value ClearSelection passes.
	    /// </summary>
	    private long currentSelectedId = -1;
	    public GenericAction<RuneVO> RunePressedEvent;

	    private UnityEngine.UI.ScrollRect scrollRect;

	    public RunesGridController()
	    {
	    }
	    /// <summary>
        /// Removes all the runes.
        /// </summary>
		public void RemoveAllRunes()
        {
            // data is null until runes have been set, so an empty list is made for Clear and
            // UpdateData.
            if (data == null)
            {
                data = new List<RuneVO>();
            }
            // The scroll position resets immediately, so later content starts at the top.
            myScroller.JumpToStart(EnhancedScroller.TweenType.immediate, 0);
            data.Clear();
            UpdateData(data);
        }

	    public void AddRunes(List<RuneVO> runes)
	    {
	        // Keeps the caller's list itself, so RemoveAllRunes later clears that same list.
	        data = runes;
	        UpdateData(data);
        }

	    protected override void Awake()
	    {
	        base.Awake();
            scrollGridHeroViews = new List<RuneButton>();
	        // Used by the scroll-forwarding handlers below.
	        scrollRect = myScroller.GetComponent<UnityEngine.UI.ScrollRect>();
        }

	    private void OnEnable()
	    {
	        // These events are static, so handlers are added only while enabled and removed in
	        // OnDisable to avoid calls into a disabled controller.
	        DragNotifier<RuneEventData>.OnDragStarted += OnRuneDragStarted;
	        DragNotifier<RuneEventData>.OnDragEnded += OnRuneDragEnded;
	    }

        private void OnDisable()
	    {
	        DragNotifier<RuneEventData>.OnDragStarted -= OnRuneDragStarted;
	        DragNotifier<RuneEventData>.OnDragEnded -= OnRuneDragEnded;
	    }

	    private void OnRuneDragStarted(IDragEventDispatcher<RuneEventData> eventData)
	    {
	        ClearSelection();
	    }

	    private void OnRuneDragEnded(IDragEventDispatcher<RuneEventData> eventData)
	    {
	        // Drag start cleared only the highlight, not currentSelectedId, so the earlier choice
	        // comes back here.
	        RadioButtonSelection.Select<RuneButton>(scrollGridHeroViews, currentSelectedId);
	    }

	    protected override void AdditionalUpdateForCell(UnityEngine.GameObject cell, RuneVO rune, int index)
	    {
	        var scrollCellButton = cell.GetComponent<RuneButton>();
	        // Cells are reused, so the highlight is reset and the Id replaced each time a cell is
	        // filled.
	        scrollCellButton.SetSelected(false);
	        scrollCellButton.Id = rune.RuneId;
	        scrollGridHeroViews.Add(scrollCellButton);
	        scrollCellButton.Select += OnRunePressed;
            // Passes scroll gestures that begin on a button to the ScrollRect, so dragging a
            // button still scrolls the grid.
            var listener = scrollCellButton.GetComponent<ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api.IScrollEventListener>();
            listener.OnBeginScroll += OnBeginScroll;
            listener.OnScroll += OnScroll;
            listener.OnEndScroll += OnEndScroll;
        }

	    private void ClearSelection()
	    {
	        RadioButtonSelection.Select<RuneButton>(scrollGridHeroViews, -1);
	    }

	    private void OnRunePressed(long runeId)
	    {
	        SelectRune(runeId);
	    }

	    /// <summary>
	    /// Example: pressing rune 42 sets currentSelectedId to 42, highlights the button whose Id
	    /// is 42, then raises RunePressedEvent once for each entry in data with RuneId 42.
	    /// </summary>
	    private void SelectRune(long runeId)
	    {
	        currentSelectedId = runeId;
            RadioButtonSelection.Select<RuneButton>(scrollGridHeroViews, currentSelectedId);

	        if (RunePressedEvent != null)
	        {
	            for (var i = 0; i < data.Count; i++) 
	            {
	                if (data[i].RuneId == runeId)
	                {
	                    RunePressedEvent(data[i]);
	                }
	            }
	        }
	    }

	    protected override void CellVisibityChanged(EnhancedScrollerCellView cellView)
	    {
	        // Before an inactive row's cells are recycled, each button is dropped from the list
	        // and its handlers removed, so reused buttons get no duplicate subscriptions.
	        if (cellView.active == false)
	        {
	            var row = (ScrollGridRowView)cellView;

	            foreach (UnityEngine.GameObject cell in row.Cells)
	            {
	                var scrollCellButton = cell.GetComponent<RuneButton>();
	                scrollGridHeroViews.Remove(scrollCellButton);
	                scrollCellButton.Select -= OnRunePressed;
                    var listener = scrollCellButton.GetComponent<ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api.IScrollEventListener>();
                    listener.OnBeginScroll -= OnBeginScroll;
                    listener.OnScroll -= OnScroll;
                    listener.OnEndScroll -= OnEndScroll;
	            }
	            row.RecycleCells();
	        }

	    }

	    private void OnBeginScroll(UnityEngine.EventSystems.PointerEventData eventData)
	    {
	        scrollRect.OnBeginDrag(eventData);
	    }

	    private void OnScroll(UnityEngine.EventSystems.PointerEventData eventData)
	    {
	        scrollRect.OnDrag(eventData);
	    }

	    private void OnEndScroll(UnityEngine.EventSystems.PointerEventData eventData)
	    {
	        scrollRect.OnEndDrag(eventData);
	    }
	}
}
