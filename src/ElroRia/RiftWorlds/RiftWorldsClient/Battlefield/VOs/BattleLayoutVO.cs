using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// A layout of a battle location: the prefab dressing the location for a wave.
    /// </summary>
    [Serializable]
    public class BattleLayoutVO
    {
        public int Id;
        public string PrefabPath;
    }
}
