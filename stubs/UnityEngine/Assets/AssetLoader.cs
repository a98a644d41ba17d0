// Stand-in for the Unity engine: reads the JSON asset format of src/Resources.
//   A ScriptableObject: {"$type": "Namespace.Type", "field": value, ...}.
//   A prefab: {"name": ..., "active": true, "layer": 0, "tag": ..., "components": [{"$type": ..., "field": value}],
//             "children": [...]}.
//   A reference to another asset or prefab: {"$asset": "Resources path"}; to an object inside the same prefab:
//   {"$path": "child/path"} ("" is the prefab's root). A ScriptableObject held inside the asset (as a controller
//   holds its states' behaviours) is written in place: {"$type": "Namespace.Type", "field": value, ...}.
// Fields follow the engine's rules (public or [SerializeField]); engine components also take their public
// properties (a Text's "text", a RectTransform's "sizeDelta"). Enums are written by name, vectors and colours
// as arrays of numbers, dictionaries as objects keyed by their keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class AssetLoader
    {
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        private sealed class Context
        {
            public string File;
            public GameObject Root;
            public readonly List<KeyValuePair<object, JsonElement>> Pending = new List<KeyValuePair<object, JsonElement>>();
        }

        internal static Object Load(string file, string key, Dictionary<string, Object> cache)
        {
            using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                JsonElement root = document.RootElement;
                Context context = new Context { File = file };
                string name = Path.GetFileNameWithoutExtension(file);
                JsonElement typeName;
                if (root.TryGetProperty("$type", out typeName))
                {
                    Type type = ResolveType(typeName.GetString(), file);
                    Object asset = (Object)Activator.CreateInstance(type, true);
                    asset.name = name;
                    cache[key] = asset;
                    Populate(asset, root, context);
                    ScriptableObject scriptable = asset as ScriptableObject;
                    if (scriptable != null)
                    {
                        PlayerLoop.Loaded(scriptable);
                    }
                    return asset;
                }
                GameObject prefab = BuildGameObject(root, context);
                prefab.name = name;
                context.Root = prefab;
                cache[key] = prefab;
                foreach (KeyValuePair<object, JsonElement> pending in context.Pending)
                {
                    Populate(pending.Key, pending.Value, context);
                }
                return prefab;
            }
        }

        internal static Type ResolveType(string name, string file)
        {
            Type type;
            if (s_Types.TryGetValue(name, out type))
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(name);
                if (type != null)
                {
                    break;
                }
            }
            if (type == null)
            {
                throw new InvalidDataException(file + ": no type named " + name);
            }
            s_Types[name] = type;
            return type;
        }

        private static GameObject BuildGameObject(JsonElement element, Context context)
        {
            JsonElement value;
            GameObject go = new GameObject(element.TryGetProperty("name", out value) ? value.GetString() : "GameObject", false);
            if (element.TryGetProperty("active", out value))
            {
                go.m_ActiveSelf = value.GetBoolean();
            }
            if (element.TryGetProperty("layer", out value))
            {
                go.layer = value.GetInt32();
            }
            if (element.TryGetProperty("tag", out value))
            {
                go.tag = value.GetString();
            }
            if (element.TryGetProperty("components", out value))
            {
                foreach (JsonElement componentElement in value.EnumerateArray())
                {
                    Type type = ResolveType(componentElement.GetProperty("$type").GetString(), context.File);
                    Component component;
                    if (typeof(Transform).IsAssignableFrom(type))
                    {
                        if (type == typeof(RectTransform) && !(go.transform is RectTransform))
                        {
                            go.ReplaceTransform(new RectTransform());
                        }
                        component = go.transform;
                    }
                    else
                    {
                        component = (Component)Activator.CreateInstance(type, true);
                        go.AttachComponent(component);
                    }
                    context.Pending.Add(new KeyValuePair<object, JsonElement>(component, componentElement));
                }
                AddRequiredComponents(go);
            }
            if (element.TryGetProperty("children", out value))
            {
                foreach (JsonElement childElement in value.EnumerateArray())
                {
                    GameObject child = BuildGameObject(childElement, context);
                    child.transform.m_Parent = go.transform;
                    go.transform.m_Children.Add(child.transform);
                }
            }
            return go;
        }

        private static void AddRequiredComponents(GameObject go)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                foreach (RequireComponent require in component.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                {
                    foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                    {
                        if (required != null && go.GetComponent(required) == null)
                        {
                            if (typeof(Transform).IsAssignableFrom(required))
                            {
                                go.AddComponent(required);
                            }
                            else
                            {
                                go.AttachComponent((Component)Activator.CreateInstance(required, true));
                            }
                        }
                    }
                }
            }
        }

        private static void Populate(object target, JsonElement element, Context context)
        {
            Type type = target.GetType();
            foreach (JsonProperty property in element.EnumerateObject())
            {
                if (property.Name.StartsWith("$", StringComparison.Ordinal))
                {
                    continue;
                }
                FieldInfo field = SerializedFields.Find(type, property.Name);
                if (field != null)
                {
                    field.SetValue(target, Convert(property.Value, field.FieldType, field.GetValue(target), context));
                    continue;
                }
                PropertyInfo setter = type.GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
                string declaring = setter != null ? setter.DeclaringType.Namespace ?? "" : "";
                if (setter != null && setter.CanWrite && (declaring.StartsWith("UnityEngine", StringComparison.Ordinal) || declaring == "TMPro"))
                {
                    setter.SetValue(target, Convert(property.Value, setter.PropertyType, null, context));
                    continue;
                }
                // An entry with no matching field or engine property stops the load here, whereas
                // Unity ignores serialized data for fields a type does not have.
                throw new InvalidDataException(context.File + ": " + type.FullName + " has no serialized field '" + property.Name + "'");
            }
        }

        private static object Convert(JsonElement element, Type type, object existing, Context context)
        {
            if (element.ValueKind == JsonValueKind.Null)
            {
                // A JSON null gives null for any reference type here, whereas Unity's serializer
                // never leaves a field of a plain serializable class null and builds an empty
                // instance instead.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return Reference(element, type, context);
            }
            if (type == typeof(string))
            {
                return element.GetString();
            }
            if (type == typeof(bool))
            {
                return element.GetBoolean();
            }
            if (type.IsEnum)
            {
                return element.ValueKind == JsonValueKind.Number
                    ? Enum.ToObject(type, element.GetInt64())
                    : Enum.Parse(type, element.GetString(), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return System.Convert.ChangeType(element.ValueKind == JsonValueKind.String ? (object)element.GetString() : element.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                List<object> items = new List<object>();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    items.Add(Convert(item, elementType, null, context));
                }
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(items[i], i);
                }
                return array;
            }
            // Dictionaries are filled here, although Unity's serializer does not serialize
            // Dictionary fields at all and leaves them as the class built them.
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type, true);
                Type[] arguments = DictionaryArguments(type);
                foreach (JsonProperty entry in element.EnumerateObject())
                {
                    object key = arguments[0] == typeof(string) ? entry.Name
                        : arguments[0].IsEnum ? Enum.Parse(arguments[0], entry.Name, true)
                        : System.Convert.ChangeType(entry.Name, arguments[0], System.Globalization.CultureInfo.InvariantCulture);
                    dictionary[key] = Convert(entry.Value, arguments[1], null, context);
                }
                return dictionary;
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(type, true);
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(Convert(item, type.GetGenericArguments()[0], null, context));
                }
                return list;
            }
            if (element.ValueKind == JsonValueKind.Array)
            {
                return Construct(element, type, context);
            }
            JsonElement subtype;
            Type actual = element.TryGetProperty("$type", out subtype) ? ResolveType(subtype.GetString(), context.File) : type;
            object instance = existing != null && existing.GetType() == actual ? existing : Activator.CreateInstance(actual, true);
            if (actual.IsValueType && !SerializedFields.IsSerializable(actual))
            {
                return instance;
            }
            Populate(instance, element, context);
            return instance;
        }

        // A value type written as an array: the constructor that takes that many numbers (a vector, a colour, a rect).
        private static object Construct(JsonElement element, Type type, Context context)
        {
            List<float> numbers = new List<float>();
            foreach (JsonElement item in element.EnumerateArray())
            {
                numbers.Add(item.GetSingle());
            }
            foreach (ConstructorInfo constructor in type.GetConstructors())
            {
                ParameterInfo[] parameters = constructor.GetParameters();
                if (parameters.Length == numbers.Count && Array.TrueForAll(parameters, p => p.ParameterType == typeof(float)))
                {
                    object[] arguments = new object[numbers.Count];
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        arguments[i] = numbers[i];
                    }
                    return constructor.Invoke(arguments);
                }
            }
            throw new InvalidDataException(context.File + ": " + type.FullName + " can't be written as an array of " + numbers.Count + " numbers");
        }

        private static Type[] DictionaryArguments(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                {
                    return t.GetGenericArguments();
                }
            }
            return new[] { typeof(string), typeof(object) };
        }

        private static Object Reference(JsonElement element, Type type, Context context)
        {
            JsonElement path;
            if (element.TryGetProperty("$type", out path) && typeof(ScriptableObject).IsAssignableFrom(type))
            {
                Object inner = (Object)Activator.CreateInstance(ResolveType(path.GetString(), context.File), true);
                Populate(inner, element, context);
                return inner;
            }
            if (element.TryGetProperty("$asset", out path))
            {
                Object asset = Resources.Load(path.GetString(), type);
                if (asset == null)
                {
                    // A reference that finds no asset stops the load here, whereas Unity loads the
                    // object with that reference missing, reading as null.
                    throw new InvalidDataException(context.File + ": no " + type.Name + " asset at " + path.GetString());
                }
                return asset;
            }
            if (element.TryGetProperty("$path", out path) && context.Root != null)
            {
                Transform found = path.GetString().Length == 0 ? context.Root.transform : context.Root.transform.Find(path.GetString());
                if (found == null)
                {
                    throw new InvalidDataException(context.File + ": no object at " + path.GetString());
                }
                if (type == typeof(GameObject) || type == typeof(Object))
                {
                    return found.gameObject;
                }
                Component component = found.GetComponent(type);
                if (component == null)
                {
                    throw new InvalidDataException(context.File + ": " + path.GetString() + " has no " + type.Name);
                }
                return component;
            }
            throw new InvalidDataException(context.File + ": a reference is {\"$asset\": path} or {\"$path\": path}");
        }
    }
}
