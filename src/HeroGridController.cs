/*
 * Scrolling grid of hero buttons that tracks a leader and a single selected hero. UpdateData
 * copies the heroes, stores the leader, broadcasts the leader id for CurrentTeamId and reloads the
 * scroller. Each cell shown is then filled in AdditionalUpdateForCell, which wires its drag and
 * click events and records its button. When a row leaves view, its cells are unwired and forgotten
 * before recycling. Drags on cells are passed to the ScrollRect so the grid still scrolls, and
 * subclasses may override this.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Signals;
using UnityEngine;
using UnityEngine.UI;

public class HeroGridController : ScrollGridController<HeroVO>
{
  /// <summary>
  /// Buttons of the cells currently wired up; radio selection runs over this list only.
  /// </summary>
  protected List<PlayerHeroButton> scrollGridHeroViews;

  protected HeroVO leader;
  
  [SerializeField]
  private bool allowSelection = true;

  public int CurrentTeamId;

  public bool CallSetLeader = true;

  public GenericAction<HeroGridController, long> ClickItem;

  [SerializeField] private float dragThresholdAngle = 45.0f;
  
  private ScrollRect myScrollRect;

  /// <summary>
  /// -1 means no hero is selected. Selection is kept by id so a recycled cell shows the right
  /// state.
  /// </summary>
  private long currentSelectedHeroId = -1;
  
  protected override void Awake ()
  {
    base.Awake();
    scrollGridHeroViews = new List<PlayerHeroButton>();
    myScrollRect = myScroller.GetComponent<ScrollRect>();
  }
  
  public virtual void UpdateData(InternalList<HeroVO> newData, HeroVO newLeader, bool resetSlots)
  {
    data = new List<HeroVO>();
    for(var i = 0; i < newData.Count; i++)
    {
      data.Add(newData[i]);
    }

    leader = newLeader;
    
    var teamLeaderAssignedSignal = SignalRegistry<int, long>.Get<TeamLeaderAssignedSignal>();
    // Sent even when there is no leader, with -1 as the id.
    teamLeaderAssignedSignal.Dispatch(CurrentTeamId, newLeader != null ? newLeader.Id : -1);
    
    ReloadList(resetSlots);
  }

  private void ReloadList(bool resetSlots)
  {
    // Example: with 5 heroes and resetSlots true the grid gets 5 slots; with false, the last value
    // from SetSlots stays.
    if(resetSlots)
    {
      maxSlotCount = data.Count;
    }
    myScroller.ReloadData();
  }

  public void SetSlots(int maxSlots)
  {
    maxSlotCount = maxSlots;
  }

  public void SetTeamId(int teamId)
  {
    this.CurrentTeamId = teamId;
  }
  
  protected override void AdditionalUpdateForCell(GameObject cell, HeroVO hero, int index)
  {
    var playerHeroButton = cell.GetComponent<PlayerHeroButton>();
    playerHeroButton.UpdateView(hero);
    if (CallSetLeader)
    {
      playerHeroButton.SetLeader(leader == hero);
    }
    playerHeroButton.SetSelected(currentSelectedHeroId == hero.Id);
    scrollGridHeroViews.Add(playerHeroButton);
    
    SubscribeEvents(cell, hero.Id);
  }

  /// <summary>
  /// Same selection as HeroSelect, but with no sound and no ClickItem callback.
  /// </summary>
  public void HeroSelectUpdate(long id)
  {
    currentSelectedHeroId = id;
    RadioButtonSelection.Select(scrollGridHeroViews, currentSelectedHeroId);
  }

  public void HeroSelect(long id)
  {
    ElroRia.RiftWorlds.Audio.Managers.UIAudioManager.Instance.PlaySound(ElroRia.RiftWorlds.Audio.UISounds.Select);
    
    currentSelectedHeroId = id;
    RadioButtonSelection.Select(scrollGridHeroViews, currentSelectedHeroId);

    if(ClickItem != null)
    {
      ClickItem(this, id);
    }
  }
  
  private void SubscribeEvents (GameObject cellViewGameObject, long id)
  {
    var dragElement = cellViewGameObject.GetComponent<DragElement>();
    if (dragElement != null)
    {
      dragElement.Id = id;
      dragElement.BeginDrag += OnDragElementBeginDrag;
      dragElement.Drag += OnDragElementDrag;
      dragElement.EndDrag += OnDragElementEndDrag;

      // UnsubscribeEvents checks the same flag, so it must not change while cells are wired, or
      // Click handlers would be left behind or missed.
      if (allowSelection)
      {
        dragElement.Click += HeroSelect;
      }

      dragElement.DragThresholdAngle = dragThresholdAngle;
      
    }
  }

  private void UnsubscribeEvents(GameObject cellViewGameObject)
  {
    var dragElement = cellViewGameObject.GetComponent<DragElement>();
    if(dragElement != null)
    {
      dragElement.BeginDrag -= OnDragElementBeginDrag;
      dragElement.Drag -= OnDragElementDrag;
      dragElement.EndDrag -= OnDragElementEndDrag;
      
      if(allowSelection)
      {
        dragElement.Click -= HeroSelect;
      }
    }
    var playerHeroButton = cellViewGameObject.GetComponent<PlayerHeroButton>();
    scrollGridHeroViews.Remove(playerHeroButton);
  }

  protected virtual void OnDragElementBeginDrag(DragEventData dragEventData)
  {
    myScrollRect.OnBeginDrag(dragEventData.PointerEventData);
  }

  protected virtual void OnDragElementDrag (DragEventData dragEventData)
  {
    myScrollRect.OnDrag(dragEventData.PointerEventData);
  }

  protected virtual void OnDragElementEndDrag (DragEventData dragEventData)
  {
    myScrollRect.OnEndDrag(dragEventData.PointerEventData);
  }

  /// <summary>
  /// Each redraw of a cell subscribes its handlers again, so they are removed here when the row
  /// goes inactive. Without this, a reused cell would fire each handler more than once.
  /// </summary>
  protected override void CellVisibityChanged(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView)
  {
    
    if (!cellView.active)
    {
      var rowView = (ScrollGridRowView)cellView;
      for (var i = 0; i < rowView.Cells.Count; i++)
      {
        UnsubscribeEvents(rowView.Cells[i]);
      }
      
      rowView.RecycleCells();
    }
  }
}
