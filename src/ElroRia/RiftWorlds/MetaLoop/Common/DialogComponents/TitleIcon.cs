using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents
{
    /// <summary>
    /// Serializable DTO for single sprite in TitleBar component.
    /// </summary>
    [Serializable]
    public class TitleIcon
    {
        /// <summary>
        /// Pairs a tag with its sprite so icon lists can be edited in the Unity inspector.
        /// </summary>
        public TitleIcons IconTag;
        public Sprite Icon;
    }
}
