using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.CombatText
{
    /// <summary>
    /// Handles combat text result numbers behaviour
    /// Position, Value and Color
    /// </summary>
    public class CombatTextController : MonoBehaviour
    {
        /// <summary>
        /// UI BaseText Component
        /// </summary>
        [SerializeField]
        private BaseLabel label;

        /// <summary>
        /// The hero the text is attached to
        /// </summary>
        private IBattleHeroEntity battleEntity;

        /// <summary>
        /// Offset of UI graphics based on battle model center pos
        /// </summary>
        private Vector3 attachedOffset;

        /// <summary>
        /// Own position on the UI canvas
        /// </summary>
        private RectTransform rectTransform;

	    /// <summary>
	    /// The position is refreshed every frame so the text follows the hero while it moves.
	    /// </summary>
	    private void Update()
	    {
            RefreshPosition();
	    }

        private void RefreshPosition()
        {
            // Viewport coordinates run 0 to 1, so using them as both anchors pins the text to that
            // spot on the canvas whatever the screen size.
            Vector2 screenTopCharacterCenter = CameraGameObjectProvider.Instance.ActiveCamera.Camera.WorldToViewportPoint(battleEntity.Position.ToVector3() + attachedOffset);

            rectTransform.anchorMin = screenTopCharacterCenter;
            rectTransform.anchorMax = screenTopCharacterCenter;
        }

        /// <summary>
        /// Attach the text to a specific hero
        /// </summary>
        /// <param name="battleEntity"></param>
        /// <param name="offset"></param>
        public void AttachToBattleModel(IBattleHeroEntity battleEntity, Vector3 offset)
        {
			// Must be called before the first Update, because RefreshPosition reads battleEntity
			// and rectTransform.
			this.battleEntity = battleEntity;

			rectTransform = GetComponent<RectTransform>();

            attachedOffset = offset;

            //Move over character center
            RefreshPosition();
        }

        public void SetValue(float value)
        {
            // Shows magnitude only, with the fraction cut off, so -12.7 becomes "12".
            int integerValue = (int)Mathf.Abs(value);
            label.SetLabel(integerValue.ToString());
        }

        public void SetText(string text)
        {
            label.SetLabel(text);
        }

	    public void OnEndAnimation()
        {
            // Returns the text to the pool; expected to be called from the end of its animation.
            gameObject.Recycle();
        }

        public void SetColor(Color color)
        {
            label.SetColor(color);
        }

        public void setAnimation(string anim)
        {
            GetComponent<Animator>().SetTrigger(anim);
        }

        public void Hide()
        {
            // Turning off the Animator freezes the animation, so a paused text stays where it was
            // instead of running to its end.
            GetComponent<Animator>().enabled = false;
            label.gameObject.SetActive(false);
        }

        public void Show()
        {
            GetComponent<Animator>().enabled = true;
            label.gameObject.SetActive(true);
        }
    }
}
