using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Audio.Data
{
    /// <summary>
    /// The worlds' ambience tracks the AmbienceManager plays on a battle point, and the time it fades
    /// them in and out.
    /// </summary>
    public class AmbienceConfiguration : ScriptableObject
    {
        /// <summary>
        /// Used both for fading an ambience out and for fading it in.
        /// </summary>
        public float AmbienceFadeOut = 1.0f;
        public List<AmbienceTrackData> AmbienceTracks = new List<AmbienceTrackData>();
    }
}
