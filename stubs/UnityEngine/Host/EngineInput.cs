// Stand-in for the Unity engine: the host's touch input and text screen, used by the start program (not by
// the game). It plays the part of the device's touch screen and the engine's input module.
//
// Paths: an object's hierarchy path from its scene root, names joined by '/', e.g. "Canvas/Home/PlayButton".
// Only active objects count. When active siblings share a name, the first is written by its name and the
// n-th (n >= 2) as "Name#n", e.g. "Canvas/List/Cell(Clone)#2".
//
// Screen() gives one line for every active object under an enabled Canvas (on the object or above it) that
// shows something (nothing below an enabled CanvasGroup of alpha 0 does), in hierarchy order:
//     PATH [image SPRITE] [button] [drag] [slider VALUE] [input "TEXT"] [dropdown "TEXT"] "TEXT"
// Each part is there only when it applies, always in this order, separated by one space:
//     [image SPRITE]     an enabled Image with a sprite, and the sprite's name;
//     [button]           an enabled click handler (a Button or any IPointerClickHandler);
//                        "[button disabled]" when it is a control that is not interactable;
//     [drag]             an enabled drag handler (IBeginDragHandler or IDragHandler, e.g. a ScrollRect);
//     [slider VALUE]     a Slider and its value (invariant culture, up to 3 decimals);
//     [input "TEXT"]     an InputField and its text;
//     [dropdown "TEXT"]  a Dropdown and its chosen option's text;
//     "TEXT"             an enabled Text or TextMeshProUGUI with non-empty text.
// Quoted text escapes \ as \\, " as \", and line breaks and tabs as \n, \r and \t.
//
// Click(path) taps the object: pointer down (to the first handler up its parents), up, then click when the
// pressed object is also the click handler, as the engine's touch input does. Drag(from, ..., to) presses on
// the first object, moves the pointer to each next one in turn in a few steps, one frame apart (begin drag
// and drag to the drag handler found up the first object's parents), and releases over the last object
// (pointer up, then drop up the last object's parents, then end drag); the objects it moves over or releases
// over may be hidden ones (a free grid cell), which only name a point. Hold(path) presses as a tap does and
// keeps the pointer down across frames until Release(), which lifts it as a tap does (pointer up, then
// click). Slide, Type and Pick press on a Slider, InputField or Dropdown, set it as the engine's control does
// on that input (the value; the field's text replaced by the typed characters, each through its validation,
// then the edit ended; the option of that text), firing its own events, and lift the pointer. The screen
// position of an object is the centre of its rectangle (UI) or its position through Camera.main (other
// objects). An object on a canvas is hit through the graphics on it and below it that are raycast targets, as
// the graphic raycaster does: a tap on one without any is refused (the tutorial's mask turns them off). An
// object outside any canvas is hit through its colliders, as the physics raycaster does: a tap on one whose
// colliders are all disabled is refused. While the host's pointer is on an object,
// EventSystem.RaycastAll reports that object. Input is refused while the scene has an EventSystem and none of
// them is active and enabled (the game blocks input that way); a scene with none takes input.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace UnityEngine
{
    public static class EngineInput
    {
        // Pointer moves from each object of a drag to the next.
        private const int DragSteps = 3;

        // The press Hold keeps down until Release: its pointer, the object pressed on and the command's words.
        private static PointerEventData held;
        private static GameObject heldTarget;
        private static string heldWhat;

        public static string[] Screen()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, Transform> root in Named(null))
            {
                Describe(root.Value, root.Key, false, lines);
            }
            return lines.ToArray();
        }

        public static bool Click(string path)
        {
            return Hold("click " + path, path) && Release();
        }

        /// <summary>
        /// Puts the pointer down on the object and keeps it there, across frames, until Release.
        /// </summary>
        public static bool Hold(string path)
        {
            return Hold("press " + path, path);
        }

        /// <summary>
        /// Lifts the held pointer: pointer up, then click when the pressed object is also the click handler.
        /// </summary>
        public static bool Release()
        {
            if (held == null)
            {
                return Refuse("release: no press is held");
            }
            PointerEventData data = held;
            held = null;
            try
            {
                GameObject pressed = data.pointerPress;
                ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
                GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(heldTarget);
                if (pressed != null && pressed == clickHandler)
                {
                    ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
                }
                data.eligibleForClick = false;
                data.pointerPress = null;
                if (pressed == null)
                {
                    return Refuse(heldWhat + ": nothing there or above it handles a tap");
                }
                if (clickHandler != null && !Interactable(clickHandler))
                {
                    return Refuse(heldWhat + ": " + clickHandler.name + " is not interactable");
                }
                return true;
            }
            finally
            {
                EventSystem.s_PointerTarget = null;
            }
        }

        /// <summary>
        /// Moves the slider to the value, as a drag of its handle does: pointer down, the value, pointer up.
        /// </summary>
        public static bool Slide(string path, float value)
        {
            return Operate<Slider>("slide " + path, path, slider =>
            {
                slider.value = value;
                return true;
            });
        }

        /// <summary>
        /// Types the text into the input field in place of its own: tapped, each character typed, the edit ended.
        /// </summary>
        public static bool Type(string path, string text)
        {
            return Operate<InputField>("type " + path, path, field =>
            {
                field.Type(text);
                return true;
            });
        }

        /// <summary>
        /// Picks the dropdown's option of that text, as a tap on it in the dropdown's open list does.
        /// </summary>
        public static bool Pick(string path, string option)
        {
            return Operate<Dropdown>("pick " + path, path, dropdown =>
            {
                int index = dropdown.options.FindIndex(candidate => candidate != null && candidate.text == option);
                if (index < 0)
                {
                    return Refuse("pick " + path + ": no option \"" + option + "\"");
                }
                dropdown.value = index;
                return true;
            });
        }

        private static bool Hold(string what, string path)
        {
            if (held != null)
            {
                return Refuse(what + ": a press is held; release it first");
            }
            GameObject target = Find(path);
            if (target == null)
            {
                return Refuse(what + ": no active object at that path");
            }
            if (InputBlocked())
            {
                return Refuse(what + ": input is blocked (the scene's EventSystem is inactive or disabled)");
            }
            GameObject handler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            if (handler != null && !UnderCanvas(handler.transform) && CollidersOff(handler))
            {
                return Refuse(what + ": " + handler.name + " can't be hit, its colliders are disabled");
            }
            if (UnderCanvas(target.transform) && !TakesRaycasts(target))
            {
                return Refuse(what + ": " + target.name + " can't be hit, no graphic on it or below it is a raycast target");
            }
            held = Press(target);
            heldTarget = target;
            heldWhat = what;
            return true;
        }

        // Puts the pointer down on the control at the path, acts on it and lifts the pointer.
        private static bool Operate<T>(string what, string path, System.Func<T, bool> act) where T : Selectable
        {
            GameObject target = Find(path);
            T control = target != null ? target.GetComponent<T>() : null;
            if (control == null || !control.isActiveAndEnabled)
            {
                return Refuse(what + ": no active " + typeof(T).Name + " at that path");
            }
            if (!control.IsInteractable())
            {
                return Refuse(what + ": " + target.name + " is not interactable");
            }
            if (!Hold(what, path))
            {
                return false;
            }
            bool done = act(control);
            Release();
            return done;
        }

        public static bool Drag(params string[] paths)
        {
            string what = "drag " + string.Join(" ", paths) + ": ";
            GameObject[] points = new GameObject[paths.Length];
            Vector2[] positions = new Vector2[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                points[i] = Find(paths[i]) ?? (i > 0 ? Find(paths[i], true) : null);
                if (points[i] == null)
                {
                    return Refuse(what + "no active object at " + paths[i]);
                }
                positions[i] = ScreenPosition(points[i]);
            }
            if (InputBlocked())
            {
                return Refuse(what + "input is blocked (the scene's EventSystem is inactive or disabled)");
            }
            GameObject from = points[0];
            GameObject to = points[points.Length - 1];
            PointerEventData data = Press(from);
            try
            {
                data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(from) ?? ExecuteEvents.GetEventHandler<IBeginDragHandler>(from);
                if (data.pointerDrag == null)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                    return Refuse(what + "nothing at " + paths[0] + " or above it handles a drag");
                }
                for (int step = 1; step <= (points.Length - 1) * DragSteps; step++)
                {
                    PlayerLoop.RunFrame();
                    if (InputBlocked())
                    {
                        return Refuse(what + "input was blocked during the drag; the rest of it is lost");
                    }
                    int leg = (step - 1) / DragSteps;
                    Vector2 next = Vector2.Lerp(positions[leg], positions[leg + 1], (step - leg * DragSteps) / (float)DragSteps);
                    data.delta = next - data.position;
                    data.position = next;
                    if (step % DragSteps == 0)
                    {
                        PointAt(data, points[leg + 1]);
                    }
                    if (!data.dragging)
                    {
                        ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                        data.dragging = true;
                    }
                    if (data.pointerPress != null && data.pointerPress != data.pointerDrag)
                    {
                        ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                        data.eligibleForClick = false;
                        data.pointerPress = null;
                    }
                    ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
                }
                PlayerLoop.RunFrame();
                if (InputBlocked())
                {
                    return Refuse(what + "input was blocked during the drag; the release is lost");
                }
                data.delta = Vector2.zero;
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(to);
                if (data.pointerPress != null && data.pointerPress == clickHandler && data.eligibleForClick)
                {
                    ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerClickHandler);
                }
                else
                {
                    ExecuteEvents.ExecuteHierarchy(to, data, ExecuteEvents.dropHandler);
                }
                data.eligibleForClick = false;
                data.pointerPress = null;
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
                data.dragging = false;
                data.pointerDrag = null;
                return true;
            }
            finally
            {
                EventSystem.s_PointerTarget = null;
            }
        }

        // Puts the pointer down on the object: pointer down goes to the first handler up its parents, which
        // becomes the pressed object (or else the click handler there does).
        private static PointerEventData Press(GameObject target)
        {
            Vector2 position = ScreenPosition(target);
            PointerEventData data = new PointerEventData(EventSystem.current)
            {
                position = position,
                pressPosition = position,
                delta = Vector2.zero,
                eligibleForClick = true,
                clickCount = 1
            };
            PointAt(data, target);
            GameObject pressed = ExecuteEvents.ExecuteHierarchy(target, data, ExecuteEvents.pointerDownHandler);
            data.pointerPress = pressed ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
            return data;
        }

        private static void PointAt(PointerEventData data, GameObject target)
        {
            data.pointerCurrentRaycast = new RaycastResult { gameObject = target };
            data.pointerEnter = target;
            EventSystem.s_PointerTarget = target;
        }

        private static bool Refuse(string why)
        {
            Debug.LogWarning(why);
            return false;
        }

        private static bool InputBlocked()
        {
            List<EventSystem> all = EventSystem.AllInScene();
            if (all.Count == 0)
            {
                return false;
            }
            foreach (EventSystem system in all)
            {
                if (system.isActiveAndEnabled)
                {
                    return false;
                }
            }
            return true;
        }

        // Whether the object has colliders, none of them enabled.
        private static bool CollidersOff(GameObject go)
        {
            Collider[] colliders = go.GetComponentsInChildren<Collider>(true);
            foreach (Collider collider in colliders)
            {
                if (collider.enabled && collider.gameObject.activeInHierarchy)
                {
                    return false;
                }
            }
            return colliders.Length > 0;
        }

        // Whether an active graphic on the object or below it takes raycasts, as the engine's graphic raycaster asks.
        private static bool TakesRaycasts(GameObject go)
        {
            foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>())
            {
                if (EventSystem.TakesRaycasts(graphic))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool Interactable(GameObject clickHandler)
        {
            foreach (Selectable selectable in clickHandler.GetComponents<Selectable>())
            {
                if (selectable is IPointerClickHandler && selectable.isActiveAndEnabled && !selectable.IsInteractable())
                {
                    return false;
                }
            }
            return true;
        }

        private static Vector2 ScreenPosition(GameObject go)
        {
            RectTransform rect = go.transform as RectTransform;
            if (UnderCanvas(go.transform))
            {
                Vector3 centre = rect != null ? rect.TransformPoint(rect.rect.center) : go.transform.position;
                return RectTransformUtility.WorldToScreenPoint(null, centre);
            }
            return RectTransformUtility.WorldToScreenPoint(Camera.main, go.transform.position);
        }

        private static bool UnderCanvas(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                if (HasCanvas(t))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool HasCanvas(Transform t)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            return canvas != null && canvas.enabled;
        }

        // The active object at the path (or, hidden too, any object there), or null.
        private static GameObject Find(string path, bool hidden = false)
        {
            Transform current = null;
            foreach (string segment in path.Trim().Trim('/').Split('/'))
            {
                Transform next = null;
                foreach (KeyValuePair<string, Transform> child in Named(current, hidden))
                {
                    if (child.Key == segment)
                    {
                        next = child.Value;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current != null ? current.gameObject : null;
        }

        // The active children of parent (the scene's active roots for null; hidden: all of them), each with its path segment.
        private static List<KeyValuePair<string, Transform>> Named(Transform parent, bool hidden = false)
        {
            List<Transform> children = new List<Transform>();
            if (parent == null)
            {
                foreach (GameObject root in PlayerLoop.SceneRoots())
                {
                    children.Add(root.transform);
                }
            }
            else
            {
                foreach (Transform child in parent)
                {
                    children.Add(child);
                }
            }
            List<KeyValuePair<string, Transform>> named = new List<KeyValuePair<string, Transform>>();
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (Transform child in children)
            {
                if (!child.gameObject.activeInHierarchy && !hidden)
                {
                    continue;
                }
                int count;
                seen.TryGetValue(child.name, out count);
                seen[child.name] = ++count;
                named.Add(new KeyValuePair<string, Transform>(count == 1 ? child.name : child.name + "#" + count, child));
            }
            return named;
        }

        private static void Describe(Transform t, string path, bool underCanvas, List<string> lines)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && group.enabled && group.alpha <= 0f)
            {
                return;
            }
            underCanvas = underCanvas || HasCanvas(t);
            if (underCanvas)
            {
                string shown = Shown(t.gameObject);
                if (shown.Length > 0)
                {
                    lines.Add(path + shown);
                }
            }
            foreach (KeyValuePair<string, Transform> child in Named(t))
            {
                Describe(child.Value, path + "/" + child.Key, underCanvas, lines);
            }
        }

        // What the object shows, as the parts of its screen line after the path.
        private static string Shown(GameObject go)
        {
            StringBuilder line = new StringBuilder();
            Image image = Live(go.GetComponent<Image>());
            if (image != null && image.sprite != null)
            {
                line.Append(" [image ").Append(image.sprite.name).Append(']');
            }
            if (Has<IPointerClickHandler>(go))
            {
                line.Append(Interactable(go) ? " [button]" : " [button disabled]");
            }
            if (Has<IBeginDragHandler>(go) || Has<IDragHandler>(go))
            {
                line.Append(" [drag]");
            }
            Slider slider = Live(go.GetComponent<Slider>());
            if (slider != null)
            {
                line.Append(" [slider ").Append(slider.value.ToString("0.###", CultureInfo.InvariantCulture)).Append(']');
            }
            InputField input = Live(go.GetComponent<InputField>());
            if (input != null)
            {
                line.Append(" [input ").Append(Quote(input.text)).Append(']');
            }
            Dropdown dropdown = Live(go.GetComponent<Dropdown>());
            if (dropdown != null)
            {
                List<Dropdown.OptionData> options = dropdown.options;
                string chosen = dropdown.value < options.Count && options[dropdown.value] != null ? options[dropdown.value].text : "";
                line.Append(" [dropdown ").Append(Quote(chosen)).Append(']');
            }
            Text text = Live(go.GetComponent<Text>());
            TMP_Text tmpText = Live(go.GetComponent<TMP_Text>());
            string shownText = text != null ? text.text : tmpText != null ? tmpText.text : null;
            if (!string.IsNullOrEmpty(shownText))
            {
                line.Append(' ').Append(Quote(shownText));
            }
            return line.ToString();
        }

        private static T Live<T>(T behaviour) where T : Behaviour
        {
            return behaviour != null && behaviour.isActiveAndEnabled ? behaviour : null;
        }

        private static bool Has<T>(GameObject go)
        {
            foreach (T handler in go.GetComponents<T>())
            {
                Behaviour behaviour = handler as Behaviour;
                if (behaviour == null || behaviour.isActiveAndEnabled)
                {
                    return true;
                }
            }
            return false;
        }

        private static string Quote(string text)
        {
            StringBuilder quoted = new StringBuilder("\"");
            foreach (char c in text ?? "")
            {
                switch (c)
                {
                    case '\\': quoted.Append("\\\\"); break;
                    case '"': quoted.Append("\\\""); break;
                    case '\n': quoted.Append("\\n"); break;
                    case '\r': quoted.Append("\\r"); break;
                    case '\t': quoted.Append("\\t"); break;
                    default: quoted.Append(c); break;
                }
            }
            return quoted.Append('"').ToString();
        }
    }
}
