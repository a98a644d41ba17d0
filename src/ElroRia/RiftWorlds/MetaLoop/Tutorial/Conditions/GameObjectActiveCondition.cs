/*
 * Met when the object that GameObject.Find locates at the given path exists and its
 * activeInHierarchy equals isActive. The object that was found is cached between polls.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class GameObjectActiveCondition : BaseTutorialCondition
    {
        private readonly string requiredGameObjectScenePath;
        private readonly bool isActive;
        private GameObject cachedGameObject;

        public GameObjectActiveCondition(string requiredGameObjectScenePath, bool isActive = true)
        {
            this.requiredGameObjectScenePath = requiredGameObjectScenePath;
            this.isActive = isActive;
            cachedGameObject = null;
        }

        public override bool IsConditionFulfilled()
        {
            // refresh cached game object if required
            if (cachedGameObject == null)
            {
                // Unity's null check also treats a destroyed object as null, which triggers a new
                // lookup. Because GameObject.Find returns only active objects, an isActive of
                // false can only match an object cached while it was still active.
                cachedGameObject = GameObject.Find(requiredGameObjectScenePath);
            }

            return cachedGameObject != null && cachedGameObject.activeInHierarchy == isActive;
        }
    }
}
