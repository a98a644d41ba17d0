/*
 * The lower-case members match UnityEngine.Component, so any MonoBehaviour satisfies this
 * interface without extra code.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IComponent
    {
        Transform transform { get; }
        GameObject gameObject { get; }
    }
}
