/*
 * A no-op component for result prefabs that must implement IBattleResultComponent but take nothing
 * from the context.
 */
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public class EmptyBattleResultComponent : MonoBehaviour, IBattleResultComponent
    {
        public void Configure(ResultScreenContext context)
        {
        }
    }
}
