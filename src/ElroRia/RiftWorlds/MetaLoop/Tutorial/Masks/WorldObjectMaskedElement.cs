/*
 * Masks a scene object found at a path and maps its transform position to a pointer position in
 * the 1280x720 reference space. Subclasses set the path and camera, and may replace how the target
 * objects are chosen.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public class WorldObjectMaskedElement : TutorialMaskedElement
    {

        protected WorldObjectMaskedElement(string path) : base(path)
        {
        }

        public override List<GameObject> GetElementsToMask()
        {
            Transform elementAtPath = GetElementAtPath();
            // Returns the object at the path as the only element; the result depends on
            // GetElementAtPath having found it.
            return new List<GameObject>
            {
                elementAtPath.gameObject
            };
        }

        public override Vector2 CalculateScreenPosition(GameObject go, TutorialPointerPositions pointerPosition)
        {
            // Uses only the transform's position, so the requested pointer position has no effect
            // here. The scaling matches UIMaskedElement: X by 1280 over the screen width, Y by 720
            // over the screen height times 16:9 over the screen ratio.
            Vector3 screenPosition = RectTransformUtility.WorldToScreenPoint(GetCamera(), go.transform.position);
            float screenRatio = (float)Screen.width / Screen.height;
            float sizeRatio = 16f / 9f;
            Vector3 poliVector = new Vector3(screenPosition.x / Screen.width * origScreenWidth, screenPosition.y / Screen.height * origScreenHeight * (sizeRatio / screenRatio), 0);

            return poliVector;
        }
    }
}
