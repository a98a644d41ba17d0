/*
 * Exposes a settable callback that takes a list of RuneVO, used for announcing updates to the rune
 * collection.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api
{
    public interface IRuneCollectionProvider
    {
        GenericAction<IList<RuneVO>> OnRuneCollectionUpdated { get; set; }
    }
}
