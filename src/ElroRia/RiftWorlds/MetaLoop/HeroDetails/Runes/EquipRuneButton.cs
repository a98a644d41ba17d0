/*
 * A single rune slot button. It shows the selection and background shapes for its fixed rune type
 * and, when a rune is set, the primary effect icon and star level. Setup must run before anything
 * else: it looks up child images, records the selection material's starting color, wires the press
 * to OnClicked and creates the drag dispatcher. Selection, highlight and equipped state all drive
 * the same SelectImage object, and RemoveHighlight restores what SetSelected last stored. Dragging
 * is on only when the external flag is set and a rune is present.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{

	using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
	using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
	using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
	using ElroRia.RiftWorlds.MetaLoop.Runes.Events;
	using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
	using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.impl;
	using ElroRia.RiftWorlds.Audio;
	using ElroRia.RiftWorlds.Audio.Managers;
	using ElroRia.RiftWorlds.GeneralUtilities.Logging;
	using ElroRia.RiftWorlds.MetaLoop.Common;
	using ElroRia.RiftWorlds.MetaLoop.Common.api;
	using ElroRia.RiftWorlds.RiftWorldsClient;
	using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
	using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model;
	using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
	using ElroRia.RiftWorlds.UI;
	using System;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.UI;
	
	using LogCategory = ElroRia.RiftWorlds.GeneralUtilities.Logging.LogCategory;
	
	public class EquipRuneButton : BaseButton, ISelectable, IHighlightable, IEventBuilder<RuneEventData>
	{


		/// <summary>
		/// Five on/off cycles of 0.03 s each way make the flash last about 5 × 0.06 = 0.3 s.
		/// </summary>
		private const int numberOfFlashes = 5;
		private const float flashDuration = 0.03f;
		/// <summary>
		/// Tint applied to the selection material while highlighted; originalColor brings the
		/// material back to its starting color.
		/// </summary>
		private static readonly Color highlightColor = new Color(0.29f, 0.85f, 0);

		#region Events

		public event Action<long> Select;

		#endregion

		#region Inner class variables

		/// <summary>
		/// Set in the inspector. It fixes which sprites this slot shows and is the key the
		/// inventory panel stores the button under.
		/// </summary>
		[SerializeField]
		private RuneTypes runeSlotType;

		/// <summary>
		/// The selection material's color read in Setup, restored by RemoveHighlight.
		/// </summary>
		private Color originalColor;
		private Image selectImage;
		private Image shapeBackgroundImage;
		private Image primaryEffectImage;
		private GameObject primaryEffectContainer;
		private RuneStarLevelComponent runeStarLevelComponent;
		private GameObject flashContainer;


		private RectTransform selectedImageTransform;

		/// <summary>
		/// The last value given to SetSelected, kept so RemoveHighlight can return SelectImage to
		/// that state.
		/// </summary>
		private bool isSelected;
		/// <summary>
		/// External drag permission. The dispatcher is enabled only when this is true and Rune is
		/// not null.
		/// </summary>
		private bool draggingEnabled;

		#endregion

		#region Client setters

		public GenericAction<RuneEventData> OnClicked { get; set; }
		#endregion

		#region Properties

		public RuneTypes RuneSlotType => runeSlotType;

		public RuneVO Rune { get; private set; }

		// User by highliter interface
		public bool IsHighlighted { get; private set; }

		// Implementing IEventBuilder<RuneEventData> to get Drag event support
		public DragEventDispatcher<RuneEventData> DragEventDispatcher { get; private set; }

		#endregion

		#region IEventBuilder<RuneEventData>

		/// <summary>
		/// Rune is null for an empty slot, so a press on an empty slot reports a null rune through
		/// OnClicked.
		/// </summary>
		public RuneEventData CreateEventData() 
			=> new RuneEventData(Rune, true);

		#endregion



		#region Public methods
		
		/// <summary>
		/// Null empties the slot; any other value equips it. Either way the visuals are
		/// re-rendered.
		/// </summary>
		public void SetRune(RuneVO rune)
		{
			if (rune != null)
			{
				UpdateEquipedRuneData(rune);
			}
			else
			{
				UpdateUnequipedRuneData();
			}
		}


		public void SetDraggingEnabled(bool isEnabled)
		{
			this.draggingEnabled = isEnabled;
			// Recomputed here as well as in UpdateEquipedRuneVisual, so the order of SetRune and
			// SetDraggingEnabled calls doesn't matter.
			DragEventDispatcher.Enabled = Rune != null && isEnabled;
		}
		
		public void Setup()
		{
			selectImage = this.GetUIComponent<Image>("SelectImage");
			shapeBackgroundImage = this.GetUIComponent<Image>("ShapeBkgImage");
			primaryEffectImage = this.GetUIComponent<Image>("PrimaryEffectContainer/PrimaryEffectIconImage");

			primaryEffectContainer = this.GetGameObject("PrimaryEffectContainer");
			runeStarLevelComponent = this.GetUIComponent<RuneStarLevelComponent>("RuneStarLevelComponent");
			flashContainer = this.GetGameObject("FlashContainer");
			flashContainer.SetActive(false);

			// Captured here, before any highlight changes the color.
			originalColor = selectImage.material.color;
			selectedImageTransform = selectImage.GetComponent<RectTransform>();

			AddPressedListener(OnEquipedRunePress);

			var dragListener = GetComponent<IDragEventListener>();

			DragEventDispatcher = new DragEventDispatcher<RuneEventData>(dragListener, this);
			DragEventDispatcher.OnBeginDrag += OnBeginRuneDrag;
			DragEventDispatcher.OnEndDrag += OnEndRuneDrag;
			// Starts off. SetRune or SetDraggingEnabled turn it on once a rune and permission are
			// both present.
			DragEventDispatcher.Enabled = false;

		}

		/// <summary>
		/// Hides the effect icon while a drag is in progress and plays the drag sound;
		/// OnEndRuneDrag shows the icon again.
		/// </summary>
		private void OnBeginRuneDrag(IDragState<RuneEventData> eventData)
		{
			// Deactivate to not interfere with drag
			primaryEffectContainer.gameObject.SetActive(false);
			UIAudioManager.Instance.PlaySound(UISounds.Drag);

		}

		private void OnEndRuneDrag(IDragState<RuneEventData> eventData)
		{
			// Reactivate effect
			primaryEffectContainer.gameObject.SetActive(true);
			// Get on top of the gameobject so we can see it stick after drag to parent
			primaryEffectContainer.transform.SetAsLastSibling();
		}


		public void Cleanup() => RemoveAllPressedListeners();


		public void UpdateEquipedRuneData(RuneVO rune)
		{
			// Assigned before the visual update, because that update reads Rune's fields.
			Rune = rune;
			UpdateEquipedRuneVisual(true);
		}
		
		public bool HaveRune => Rune != null;

		public void UpdateUnequipedRuneData()
		{
			// Runs while Rune still holds the old value. The unequipped path reads no rune fields,
			// and Rune is cleared afterwards.
			UpdateEquipedRuneVisual(false);
			Rune = null;
		}

		/// <summary>
		/// Runs as a coroutine on this component, so it stops if the object is deactivated.
		/// </summary>
		public void PlayJustEquipedRuneEffect() =>
			StartCoroutine(FlashEquipedRune());



		#endregion

		#region Private methods


		private IEnumerator FlashEquipedRune()
		{
			for (int i = 0; i < numberOfFlashes; i++)
			{
				yield return new WaitForSeconds(flashDuration);
				flashContainer.SetActive(true);
				yield return new WaitForSeconds(flashDuration);
				flashContainer.SetActive(false);
			}

			flashContainer.SetActive(false);
		}



		private void UpdateEquipedRuneVisual(bool equiped)
		{

			// Drag depends on rune
			DragEventDispatcher.Enabled = draggingEnabled && equiped;

			// Shape and background depend only on the slot type, so they are refreshed whether or
			// not a rune is present.
			UpdateSelectedShape();
			UpdateBackgroundShape();
			
			if (equiped)
			{
				UpdateEquipedElementsVisibility(true);
				UpdatePrimaryEffectIcon();

				runeStarLevelComponent.UpdateRuneData(Rune.Type, Rune.SetId, Rune.SecondaryEffects.Count, Rune.Stars, Rune.Level);
			}
			else
			{
				// Also hides the selection image, so an emptied slot loses its selection outline.
				UpdateEquipedElementsVisibility(false);
			}
		}


		private void UpdateEquipedElementsVisibility(bool equiped)
		{
			selectImage.gameObject.SetActive(equiped);
			primaryEffectContainer.gameObject.SetActive(equiped);

			runeStarLevelComponent.gameObject.SetActive(equiped);
		}

		private void UpdateSelectedShape()
		{
			selectImage.material = AssetsDatabase.RuneSpritesProvider.GetRuneSprites(RuneSlotType).SelectionMaterial;
			if (selectedImageTransform != null)
			{
				RuneIconsVO runeIconsVO = AssetsDatabase.RuneSpritesProvider.GetRuneSprites(RuneSlotType);
				// Each shape supplies its own SelectionOffset, which becomes the selection image's
				// anchored position.
				if (runeIconsVO != null)
					selectedImageTransform.anchoredPosition = runeIconsVO.SelectionOffset;
				else
					Log.Warning(LogCategory.Client, LogImportance.HIGH, $"The RuneIconVo is null in the {nameof(EquipRuneButton)} for the rune slot type {runeSlotType}");

			}
			else
			{
				Log.Warning(LogCategory.Client, LogImportance.HIGH, $"The {nameof(selectedImageTransform)} is null in the {nameof(EquipRuneButton)} for the rune slot type {runeSlotType}");
			}
		}

		private void UpdateBackgroundShape()
		{
			// Same shape type for the background image.
			shapeBackgroundImage.sprite = AssetsDatabase.RuneSpritesProvider.GetRuneSprites(RuneSlotType).BackgroundShape;
		}

		private void UpdatePrimaryEffectIcon()
		{
			primaryEffectImage.sprite = AssetsDatabase.RuneSpritesProvider.GetRunePrimaryEffectIcon(Rune.PrimaryEffect.EffectType);
		}

		/// <summary>
		/// Registered in Setup as the button's own press listener.
		/// </summary>
		private void OnEquipedRunePress() => GenericEventHandlerHelper.Fire(OnClicked, CreateEventData());


		#endregion

		public long Id { get; set; }

		public void SetSelected(bool selected)
		{
			isSelected = selected;
			this.selectImage.gameObject.SetActive(selected);
		}

		/// <summary>
		/// Acts only on a change of state. It shows SelectImage even on an unselected slot and
		/// tints its material.
		/// </summary>
		public void Highlight()
		{
			if (!IsHighlighted)
			{
				this.IsHighlighted = true;
				this.selectImage.gameObject.SetActive(true);
				this.selectImage.material.color = highlightColor;
			}
		}

		public void RemoveHighlight()
		{
			if (IsHighlighted)
			{
				this.IsHighlighted = false;
				// Returns SelectImage visibility to the selection state stored before the
				// highlight. The next lines reset the tint and make the background opaque white.
				SetSelected(isSelected);
				this.selectImage.material.color = originalColor;
				this.shapeBackgroundImage.color = new Color(1, 1, 1, 1);
			}
		}
	}
}
