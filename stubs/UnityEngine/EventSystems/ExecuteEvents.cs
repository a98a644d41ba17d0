// Stand-in for the Unity engine: ExecuteEvents, which delivers an event to the handler components of an
// object (Execute) or of the first object up its parents that has one (ExecuteHierarchy). Only components
// that are active and enabled receive events; a handler's exception is logged and delivery goes on.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        private static readonly EventFunction<IPointerDownHandler> s_PointerDownHandler = (h, e) => h.OnPointerDown(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IPointerUpHandler> s_PointerUpHandler = (h, e) => h.OnPointerUp(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IPointerClickHandler> s_PointerClickHandler = (h, e) => h.OnPointerClick(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IBeginDragHandler> s_BeginDragHandler = (h, e) => h.OnBeginDrag(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IDragHandler> s_DragHandler = (h, e) => h.OnDrag(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IEndDragHandler> s_EndDragHandler = (h, e) => h.OnEndDrag(ValidateEventData<PointerEventData>(e));
        private static readonly EventFunction<IDropHandler> s_DropHandler = (h, e) => h.OnDrop(ValidateEventData<PointerEventData>(e));

        public static EventFunction<IPointerDownHandler> pointerDownHandler
        {
            get { return s_PointerDownHandler; }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler
        {
            get { return s_PointerUpHandler; }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler
        {
            get { return s_PointerClickHandler; }
        }

        public static EventFunction<IBeginDragHandler> beginDragHandler
        {
            get { return s_BeginDragHandler; }
        }

        public static EventFunction<IDragHandler> dragHandler
        {
            get { return s_DragHandler; }
        }

        public static EventFunction<IEndDragHandler> endDragHandler
        {
            get { return s_EndDragHandler; }
        }

        public static EventFunction<IDropHandler> dropHandler
        {
            get { return s_DropHandler; }
        }

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T typed = data as T;
            if (typed == null)
            {
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data == null ? "null" : data.GetType().Name, typeof(T).Name));
            }
            return typed;
        }

        // Calls the function on every handler of type T on the object; true if there was one.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        // Delivers to the first object from root up its parents that has a handler of type T; returns it, or null.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (Execute(t.gameObject, eventData, callbackFunction))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return Handlers<T>(go).Count > 0;
        }

        // The first object from root up its parents that has a handler of type T, or null.
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        private static List<T> Handlers<T>(GameObject go)
        {
            List<T> handlers = new List<T>();
            if (go == null || !go.activeInHierarchy)
            {
                return handlers;
            }
            List<Component> components = new List<Component>();
            go.GetComponents(components);
            foreach (Component component in components)
            {
                Behaviour behaviour = component as Behaviour;
                if (component is T && (behaviour == null || behaviour.isActiveAndEnabled))
                {
                    handlers.Add((T)(object)component);
                }
            }
            return handlers;
        }
    }
}
