using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    /// <summary>
    /// Fulfilled only while the UI manager reports requiredScene as current. It is checked again on
    /// each poll, so leaving the scene makes it false again.
    /// </summary>
    public class SceneCondition : BaseTutorialCondition
    {

        // Scene that needs to be active to fulfil the condition
        private readonly SceneNames requiredScene;

        public SceneCondition(SceneNames requiredScene)
        {
            this.requiredScene = requiredScene;
        }

        public override bool IsConditionFulfilled()
        {
            // Check if the current scene is the required scene
            SceneNames currentScene = UIManager.Instance.CurrentSceneState;
            if (currentScene == requiredScene)
                return true;

            return false;
        }
    }
}
