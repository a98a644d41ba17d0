// Stand-in for the Unity engine: the engine's serialization rules. A field is serialized when it is public or
// marked [SerializeField], is neither static, readonly, const nor [NonSerialized], and its type is one the
// engine serializes: primitives, enums, strings, engine objects, value types, [Serializable] classes,
// arrays and lists of those.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        private static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Of(Type type)
        {
            FieldInfo[] fields;
            if (s_Cache.TryGetValue(type, out fields))
            {
                return fields;
            }
            List<FieldInfo> found = new List<FieldInfo>();
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            foreach (Type t in chain)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.IsLiteral || field.IsNotSerialized)
                    {
                        continue;
                    }
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    if (IsSerializable(field.FieldType))
                    {
                        found.Add(field);
                    }
                }
            }
            fields = found.ToArray();
            s_Cache[type] = fields;
            return fields;
        }

        internal static FieldInfo Find(Type type, string name)
        {
            foreach (FieldInfo field in Of(type))
            {
                if (field.Name == name)
                {
                    return field;
                }
            }
            return null;
        }

        internal static bool IsSerializable(Type type)
        {
            // This stub counts decimal as serializable. Unity's serializer does not support
            // decimal, so Unity would skip such a field.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                // The element check here recurses, so a jagged array such as int[][] counts as
                // serializable in this stub. Unity does not serialize nested arrays.
                return type.GetArrayRank() == 1 && IsSerializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                // A list of lists, or a list of arrays, passes this check in this stub. Unity does
                // not serialize nested collections.
                return IsSerializable(type.GetGenericArguments()[0]);
            }
            if (type.IsInterface || type.IsAbstract || type.IsPointer || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine")
            {
                return true;
            }
            string ns = type.Namespace ?? "";
            return type.IsSerializable && ns != "System" && !ns.StartsWith("System.", StringComparison.Ordinal);
        }
    }

    // Instantiate's deep copy: the hierarchy with every component and its serialized fields. References to
    // objects inside the copied hierarchy point at their copies; references outside it are kept.
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            GameObject go = original as GameObject;
            Component component = original as Component;
            if (go == null && component == null)
            {
                return CloneAsset(original);
            }
            GameObject source = go ?? component.gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                }
            }
            clone.name = source.name + "(Clone)";
            Transform t = clone.transform;
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent != null && worldPositionStays)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            if (parent == null || parent.gameObject.m_InScene)
            {
                PlayerLoop.MarkInScene(clone, true);
                if (parent == null)
                {
                    PlayerLoop.AddRoot(clone);
                }
                PlayerLoop.Activate(clone);
            }
            return component == null ? (Object)clone : map[component];
        }

        private static Object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { { original, copy } };
            CopyFields(original, copy, map, 0);
            copy.name = original.name + "(Clone)";
            ScriptableObject asset = copy as ScriptableObject;
            if (asset != null)
            {
                PlayerLoop.Loaded(asset);
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, false);
            clone.m_ActiveSelf = source.m_ActiveSelf;
            clone.layer = source.layer;
            clone.tag = source.tag;
            clone.isStatic = source.isStatic;
            if (source.transform is RectTransform)
            {
                clone.ReplaceTransform(new RectTransform());
            }
            clone.transform.CopyLocal(source.transform);
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.m_Components)
            {
                if (component is Transform || Object.IsNull(component))
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)copy).m_Enabled = behaviour.m_Enabled;
                }
                clone.AttachComponent(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.m_Parent = clone.transform;
                clone.transform.m_Children.Add(childClone.transform);
            }
            return clone;
        }

        internal static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo field in SerializedFields.Of(source.GetType()))
            {
                field.SetValue(target, CloneValue(field.GetValue(source), map, depth));
            }
        }

        private static object CloneValue(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field of a [Serializable] class type stays null in the copy here. Unity's
            // serializer has no null for such classes and gives the copy a new instance.
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || depth > 10)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            IDictionary dictionary = value as IDictionary;
            if (dictionary != null)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(type, true);
                foreach (DictionaryEntry entry in dictionary)
                {
                    copy[CloneValue(entry.Key, map, depth + 1)] = CloneValue(entry.Value, map, depth + 1);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(type, true);
                foreach (object item in list)
                {
                    copy.Add(CloneValue(item, map, depth + 1));
                }
                return copy;
            }
            if (type.IsValueType)
            {
                return value;
            }
            object instance = Activator.CreateInstance(type, true);
            CopyFields(value, instance, map, depth + 1);
            return instance;
        }
    }
}
