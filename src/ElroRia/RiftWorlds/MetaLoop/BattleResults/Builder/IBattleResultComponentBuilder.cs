/*
 * Pairs a check of whether a builder handles a given ResultScreenContext with creating the
 * matching result component under a given parent Transform.
 */
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder
{
    public interface IBattleResultComponentBuilder
    {
        bool CanUseContext(ResultScreenContext context);
        IBattleResultComponent CreateComponent(ResultScreenContext context, Transform componentParent);
    }
}
