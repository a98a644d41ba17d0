/*
 * Supplies the list of GameObjects that a tutorial mask applies to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public interface ITutorialMaskedElement
    {
        List<GameObject> GetElementsToMask();
    }
}
