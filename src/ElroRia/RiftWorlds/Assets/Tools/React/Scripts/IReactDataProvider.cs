/*
 * Exposes a battle hero's level, its hero adapter, a settable current target and its model
 * GameObject.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.React.Scripts
{
    public interface IReactDataProvider
    {
        int Level { get; }
        ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper.HeroAdapter Hero { get; }
        ITarget Target { get; set; }

        GameObject ModelGameObject { get; }
    }
}
