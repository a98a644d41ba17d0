/*
 * Registers, in order, the builders that make up the PvP battle result dialog: fixed background,
 * bottom bar and navigation prefabs, then the hero, stars and league builders, and finally two
 * chest prefabs.
 */
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder
{
    public class PvPBattleResultDialogBuilder : ABattleResultDialogBuilder
    {
        protected override void PopulateBuilders()
        {
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvPBackground"));
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvPBottomBar"));
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvPNavigation"));
            builders.Add(new BattleResultHeroBuilder());
            builders.Add(new BattleResultStarsBuilder());
            builders.Add(new BattleResultPvPLeagueBuilder());
            // The crown chest (-1) and the chest reward (-2) are the only entries here given an
            // explicit render offset. All the others keep the default.
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvPCrownChest", -1));
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvPChestReward", -2));
        }

    }
}
