using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions
{
    /// <summary>
    /// Lets the named objects of the current dialog take input again over a mask, or takes it from them.
    /// </summary>
    public class SetGameObjectsInteractionAction : BaseTutorialAction
    {
        private readonly string[] names;
        private readonly bool isEnabled;

        public SetGameObjectsInteractionAction(string[] names, bool isEnabled = true)
        {
            this.names = names;
            this.isEnabled = isEnabled;
        }

        public override void PerformAction()
        {
            Transform[] children = UIManager.Instance.CurrentDialog.GetComponentsInChildren<Transform>(true);
            foreach (Transform child in children)
            {
                if (System.Array.IndexOf(names, child.name) >= 0)
                {
                    TutorialGameObjectHelper.SetEnabledState(child, isEnabled);
                }
            }
        }
    }
}
