// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        // The engine's lifecycle state: Awake sent, OnEnable sent (and no OnDisable since), Start sent.
        internal bool m_Awoken;
        internal bool m_EnableSent;
        internal bool m_Started;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject != null ? m_GameObject.name : ""; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public bool CompareTag(string value)
        {
            return m_GameObject.CompareTag(value);
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            m_GameObject.GetComponents(results);
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_GameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            m_GameObject.GetComponentsInChildren(results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            m_GameObject.GetComponentsInChildren(includeInactive, results);
        }

        public T GetComponentInParent<T>()
        {
            return m_GameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInParent<T>(includeInactive);
        }
    }
}
