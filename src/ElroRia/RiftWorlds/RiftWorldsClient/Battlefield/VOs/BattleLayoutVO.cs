using System;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs
{
    /// <summary>
    /// A layout of a battle location: its name and the prefab dressing the location for a wave.
    /// </summary>
    [Serializable]
    public class BattleLayoutVO
    {
        public int Id;
        public string Name;
        public string PrefabPath;
    }
}
