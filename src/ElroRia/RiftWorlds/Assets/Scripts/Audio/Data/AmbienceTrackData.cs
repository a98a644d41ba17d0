using System;
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;

namespace ElroRia.RiftWorlds.Assets.Scripts.Audio.Data
{
    /// <summary>
    /// A world's ambience: the world and the clip that loops on its battle point.
    /// </summary>
    [Serializable]
    public class AmbienceTrackData
    {
        /// <summary>
        /// Each world should appear once; later duplicates are skipped with a warning when the
        /// manager initializes.
        /// </summary>
        public Worlds World;

        public string AmbiencePath;
    }
}
