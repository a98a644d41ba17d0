/*
 * Splits battle result screen parts into two roles: configuring from a ResultScreenContext, and
 * registering and unregistering as a separate concern.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Components
{
    public interface IBattleResultComponent
    {
        void Configure(ResultScreenContext context);
    }

    public interface IBattleResultRegisterable
    {
        void Register();
        void UnRegister();
    }
}
