/*
 * Serialized music settings: one cross-fade time shared by all track changes, and a list of
 * tracks. Each track pairs a track tag with a music asset path and a maximum volume in decibels.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;


namespace ElroRia.RiftWorlds.Assets.Scripts.Audio.Data
{
    public class MusicConfiguration : ScriptableObject
    {
        public float CrossFadeTime = 1.0f;
        public List<MusicTrackData> MusicTracks = new List<MusicTrackData>();
    }

    [Serializable]
    public class MusicTrackData
    {
        public ElroRia.RiftWorlds.Audio.MusicTracks TrackTag;

        [AssetPath(AssetTypes.MUSIC, true)]
        public string MusicPath;

        public float MaxVolumeDecibels = 0f;
    }
}
