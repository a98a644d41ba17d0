/*
 * A rune cell in a scrolling list. UpdateView stores the rune, shows its star level display and
 * makes it the tooltip context. A click plays the select sound and raises Select with the cell's
 * Id when a handler is attached. Selecting the cell gives its selected background a short
 * punch-scale animation, and deselecting finishes any running one.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using GenericAction = ElroRia.RiftWorlds.RiftWorldsClient.Helpers.GenericAction;


namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{

    public class RuneButton : ScrollListCellView<RuneVO>, ISelectable, IPointerClickHandler, ITooltipElement<RuneVO>
    {
        #region Events
        public event System.Action<long> Select;
        #endregion

        #region Inner class variables

        [SerializeField]
        private RuneStarLevelComponent runeStarLevelComponent;

        #endregion

        #region Properties

        public RuneVO Rune { get; private set; }

        public long Id { get; set; }

        #endregion

        #region Monobehaviour

        protected override void Awake()
        {
            base.Awake();
            // Cells begin unselected.
            SetSelected(false);
        }


        #endregion

        #region Public methods

        public void OnPointerClick(PointerEventData eventData)
        {
            UIAudioManager.Instance.PlaySound(UISounds.Select);

            // Select is raised only when a handler is attached; Id is whatever value the owner
            // assigned.
            if (this.Select != null)
                Select(Id);

        }

        public override void SetSelected(bool selected)
        {
            base.SetSelected(selected);

            if (SelectedBackground != null)
            {
				if (selected)
				{
					var backgroundTransform = SelectedBackground.transform;
					var punch = new Vector3(0.1f, 0.1f, 0);

					const float duration = 0.3f;
					const int vibrato = 10;
					const float elasticity = 1f;

					// Completing any running tween first stops repeated selections from stacking a
					// new punch on a mid-animation scale.
					backgroundTransform.DOComplete();
					// Scale swings by up to 0.1 on x and y, vibrating 10 times over 0.3 s before
					// settling back.
					backgroundTransform.DOPunchScale(punch, duration, vibrato, elasticity);
				}
				else
				{
					var backgroundTransform = SelectedBackground.transform;
					// On deselect, the punch jumps to its end so the background stops shaking.
					backgroundTransform.DOComplete();
				}
            }
        }

        public void SetRuneVisibility(bool isVisible) => runeStarLevelComponent.gameObject.SetActive(isVisible);

        public override void UpdateView(RuneVO rune)
        {
            // Makes the star component visible again after any earlier SetRuneVisibility(false).
            SetRuneVisibility(true);
            this.Rune = rune;
            runeStarLevelComponent.UpdateRuneData(rune); 
        }

        #endregion

        #region ITooltipElement

        GameObject ITooltipElement<RuneVO>.gameObject => gameObject;
        /// <summary>
        /// Tooltips show the rune last passed to UpdateView, which is null before the first call.
        /// </summary>
        public RuneVO TooltipContext => Rune;

        #endregion
    }


}
