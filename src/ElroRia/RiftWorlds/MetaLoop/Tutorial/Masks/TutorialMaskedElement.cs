/*
 * The shared base for tutorial mask targets. It stores the path and camera settings that
 * subclasses use, finds the object at the path under the current dialog or popup, and picks the
 * camera used to map objects to screen positions. Subclasses decide which GameObjects to mask and
 * how to turn one into a pointer position. They set CameraName and IsPopup before these helpers
 * run.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.WindowManager;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.MetaLoop.WM;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public abstract class TutorialMaskedElement : ITutorialMaskedElement, ITutorialPointerElement
    {
        /// <summary>
        /// Reference resolution that subclasses use to express screen positions independently of
        /// the real screen size.
        /// </summary>
        protected const float origScreenWidth = 1280;
        protected const float origScreenHeight = 720;

        private readonly string Path;
        /// <summary>
        /// Null keeps Camera.main, an empty string gives no camera, and any other value names a
        /// scene object whose Camera is used.
        /// </summary>
        public string CameraName;
        /// <summary>
        /// Selects whether GetElementAtPath searches the current popup or the current dialog.
        /// </summary>
        public bool IsPopup;

        protected TutorialMaskedElement(string path)
        {
            Path = path;
        }

        public abstract List<GameObject> GetElementsToMask();
        public abstract Vector2 CalculateScreenPosition(GameObject go, TutorialPointerPositions pointerPosition);

        public TutorialPointerPositions PointerPosition { get; set; }

        protected Transform GetElementAtPath()
        {
            AbstractUIView uiView;
            // The view is read from UIManager on every call, so the lookup follows whichever
            // dialog or popup is open at that moment.
            if (IsPopup)
            {
               uiView = UIManager.Instance.CurrentPopup;
            }
            else
            {
                uiView = UIManager.Instance.CurrentDialog;
            }

            if (uiView == null)
            {
                Log.Error(LogCategory.FEATURE_TUTORIAL, "Tutorial cannot find the current dialog! GetDialogChild: " + Path);
                return null;
            }
            
            // The path is resolved relative to the view's transform. A missing element is logged
            // as a warning and returned as null.
            Transform found = uiView.transform.Find(Path);
            if (found == null)
            {
                Log.Warning(LogCategory.FEATURE_TUTORIAL, "UI element not found: " + Path);
            }
            else
            {
                Log.Info(LogCategory.FEATURE_TUTORIAL, "Found UI element (" + Path + "): " + found);
            }
            
            return found;
        }

        protected Camera GetCamera()
        {
            Camera camera = Camera.main;
            if (CameraName != null)
            {
                // A null camera makes RectTransformUtility.WorldToScreenPoint treat the point as
                // already being in screen space.
                if (CameraName == string.Empty)
                {
                    camera = null;
                }
                else
                {
                    // If no object with that name exists, Camera.main stays the result.
                    GameObject go = GameObject.Find(CameraName);
                    if (go != null)
                    {
                        camera = go.GetComponent<Camera>();
                    }
                }
            }
            return camera;
        }
    }

}
