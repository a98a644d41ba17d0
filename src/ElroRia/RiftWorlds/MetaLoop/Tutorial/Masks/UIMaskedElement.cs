/*
 * Maps a UI RectTransform to a pointer position in the 1280x720 reference space. It projects the
 * rect's world corners through the chosen camera, scales the pixels to the reference size, and
 * picks a point on the rect's horizontal center according to the requested pointer position.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public abstract class UIMaskedElement : TutorialMaskedElement
    {
        protected UIMaskedElement(string path) : base(path)
        {
        }

        public override Vector2 CalculateScreenPosition(GameObject go, TutorialPointerPositions pointerPosition)
        {
            RectTransform rectTransform = go.GetComponent<RectTransform>();
            //get local corners
            Vector3[] v = new Vector3[4];
            rectTransform.GetWorldCorners(v);
        
            // The reference size 1280x720 has a 16:9 ratio. Y is also multiplied by 16:9 divided
            // by the screen ratio. Example: on 2560x1080 (ratio about 2.37) the factor is about
            // 0.75, so a point at pixel (1280, 540) maps to (640, 270).
            float screenRatio = (float)Screen.width / Screen.height;
            float sizeRatio = 16f / 9f;

            // v[0]  is xMin,yMin
            // v[1]  is xMin,yMax
            // v[2]  is xMax,yMax
            // v[3]  is xMax,yMin
            for (var index = 0; index < 4; index++)
            {
                // Each corner goes through GetCamera, so CameraName and IsPopup settings apply
                // here.
                Vector3 vec = RectTransformUtility.WorldToScreenPoint(GetCamera(), v[index]);
                // Calculate from pixel to reference screen width,height
                v[index] = new Vector3(vec.x / Screen.width * origScreenWidth, 
                    vec.y / Screen.height * origScreenHeight * (sizeRatio / screenRatio), 0);
            }

            // Corner 0 is the bottom left and corner 2 the top right, so these two give the rect's
            // full width and height.
            Vector2 left = new Vector2(v[0].x, v[0].y);
            Vector2 right = new Vector2(v[2].x, v[2].y);
            
            float width = right.x - left.x;
            float height = right.y - left.y;

            float offset = 0f;
            // Example: a rect from (100, 200) to (300, 260) has width 200 and height 60. Center
            // gives (200, 230), Top gives (200, 260), and Bottom or any other value gives (200,
            // 200).
            switch (pointerPosition)
            {
                case TutorialPointerPositions.Center:
                    offset = height / 2;
                    break;
                case TutorialPointerPositions.Top:
                    offset = height;
                    break;
                case TutorialPointerPositions.Bottom:
                    offset = 0;
                    break;
            }

            Vector2 poliVector = new Vector2(left.x + width / 2, left.y + offset);

            return poliVector;
        }
    }
}
