using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.CombatText
{
    /// <summary>
    /// Handles the combat text behaviour
    /// adding combat text to the view
    /// </summary>
    public class CombatTextView : MonoBehaviour
    {
        /// <summary>
        /// Reference to UI canvas
        /// </summary>
        [SerializeField]
        private Transform UICanvas;

        /// <summary>
        /// Is hidden?
        /// </summary>
        private bool isHidden;

        /// <summary>
        /// Hide and Show affect only the texts that exist at that moment; isHidden covers texts
        /// added later.
        /// </summary>
        public void Hide()
        {
            CombatTextController[] combatTextList = GetComponentsInChildren<CombatTextController>();
            for (int i = 0; i < combatTextList.Length; i++)
            {
                combatTextList[i].Hide();
            }
            isHidden = true;
        }

        public void Show()
        {
            CombatTextController[] combatTextList = GetComponentsInChildren<CombatTextController>();
            for (int i = 0; i < combatTextList.Length; i++)
            {
                combatTextList[i].Show();
            }
            isHidden = false;
        }

        /// <summary>
        /// Add controller to View
        /// </summary>
        /// <param name="controller">Controller to add</param>
        public void AddChild(CombatTextController controller)
        {
            // False keeps the local transform, so the pooled prefab keeps its canvas scale and
            // layout.
            controller.transform.SetParent(UICanvas, false);

            if (isHidden)
            {
                controller.Hide();
            }
        }
    }
}
