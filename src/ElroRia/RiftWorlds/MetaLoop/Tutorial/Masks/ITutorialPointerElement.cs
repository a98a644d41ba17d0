/*
 * A masked element that also gives a pointer position and computes the screen position for a
 * GameObject at a given pointer position.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Masks
{
    public interface ITutorialPointerElement : ITutorialMaskedElement
    {
        TutorialPointerPositions PointerPosition { get; }
        Vector2 CalculateScreenPosition(GameObject go, TutorialPointerPositions pointerPosition);
    }
}
