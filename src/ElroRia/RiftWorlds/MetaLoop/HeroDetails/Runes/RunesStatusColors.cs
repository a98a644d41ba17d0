using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
	/// <summary>
	/// ScriptableObject to beable to define a array of rune status colors.
	/// </summary>
    [System.Serializable]
    public class RunesStatusColors : ScriptableObject 
    {
        /// <summary>
        /// One color per rune status, set up as an asset in the editor.
        /// </summary>
        public Color[] StatusColors;
    }
}
