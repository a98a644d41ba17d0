/*
 * Registers, in order, the builders that make up the PvE battle result dialog: fixed background
 * and navigation prefabs, then the guide quest, hero, stars, level-up, rewards and hero XP
 * builders.
 */
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder
{
    public class PvEBattleResultDialogBuilder : ABattleResultDialogBuilder
    {
        protected override void PopulateBuilders()
        {
            // Both fixed prefabs use the one-argument constructor and so keep the default render
            // offset.
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvEBackground"));
            builders.Add(new SimpleBattleResultPrefabBuilder("Prefabs/MetaLoop/BattleResult/PvENavigation"));
            builders.Add(new BattleResultGuideQuestBuilder());
            builders.Add(new BattleResultHeroBuilder());
            builders.Add(new BattleResultStarsBuilder());
            builders.Add(new BattleResultLevelUpBuilder());
            builders.Add(new BattleResultPvERewardsBuilder());
            builders.Add(new BattleResultHeroXPBuilder());
        }
    }
}
