using Assets;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    /// <summary>
    /// A ScriptableObject that maps keys to assets or paths, read by AssetProvider and the asset path
    /// providers.
    /// </summary>
    public interface ICollectionScriptableObject<TKey, TValue>
    {
        SerializableDictionary<TKey, TValue> GetCollection();
    }
}
