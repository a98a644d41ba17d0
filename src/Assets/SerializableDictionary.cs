namespace Assets
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A dictionary an asset can hold: the asset's data fills it from an object keyed by the keys.
    /// Derived by closed types, since the serializer needs a concrete class.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
