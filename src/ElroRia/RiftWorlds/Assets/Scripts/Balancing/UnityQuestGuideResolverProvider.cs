/*
 * Builds, once per instance, a fixed table that maps quest condition types to the guide resolver
 * used for each, and hands that table out through GetResolvers. Several condition types share one
 * resolver instance. One world-map resolver serves nine types, one upgrades resolver serves seven
 * and one runes resolver serves five. The table holds 25 entries, and condition types not added
 * here have no entry at all.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Config;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.impl;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Services.api;
using Com.Elroria.Riftworlds.Protobuf.Data.Quests;
using System.Collections.Generic;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityQuestGuideResolverProvider : ExternalService, IQuestGuideResolverProvider
    {

        #region Members

        /// <summary>
        /// Keyed by condition type. Shared resolver objects appear under several keys, so any state
        /// such a resolver holds is shared by all of those types.
        /// </summary>
        private Dictionary<QuestConditionTypes, IQuestGuideResolver> resolvers;

        #endregion

        #region API methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so listing a condition type
        /// twice here makes construction fail instead of replacing the earlier entry.
        /// </summary>
        public UnityQuestGuideResolverProvider() {
            resolvers = new Dictionary<QuestConditionTypes, IQuestGuideResolver>();
            // Each of these two types gets its own scene-only resolver, built with the STORY and
            // FORMATION dialog names.
            resolvers.Add(QuestConditionTypes.HEROES_COUNT, new SceneOnlyGuideResolver(DialogNames.STORY));
            resolvers.Add(QuestConditionTypes.EQUIP_HEROES_COUNT, new SceneOnlyGuideResolver(DialogNames.FORMATION));

            // One instance is reused for every world-map condition below, so adding another such
            // type needs only one more Add with this variable.
            var worldMapGuideResolver = new WorldMapGuideResolver();
            resolvers.Add(QuestConditionTypes.SIDEQUEST, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.CAMP_X_AREA, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.REACH_STARS, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.CLAIM_MILESTONE_X, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.CLAIM_STAR_REWARDS_X, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.COMPLETE_DAILY_MISSION_X, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.SHOP_CLERIC_STORY_X, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.BUY_HEROES_X, worldMapGuideResolver);
            resolvers.Add(QuestConditionTypes.WIN_BATTLES_X, worldMapGuideResolver);

            var upgradesGuideResolver = new SceneOnlyGuideResolver(DialogNames.UPGRADES);
            resolvers.Add(QuestConditionTypes.POWERUP_WAVE_COUNT, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.POWERUP_X, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.SKIP_WAVES_500, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.SKIP_WAVES_TOTAL_X, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.REACH_WAVE_REWARDED, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.POWERUP_1, upgradesGuideResolver);
            resolvers.Add(QuestConditionTypes.REACH_WAVE_X, upgradesGuideResolver);

            var runesGuideResolver = new SceneOnlyGuideResolver(DialogNames.RUNES);
            resolvers.Add(QuestConditionTypes.UPGRADE_RUNE_1, runesGuideResolver);
            resolvers.Add(QuestConditionTypes.UPGRADE_RUNE_X, runesGuideResolver);
            resolvers.Add(QuestConditionTypes.UNEQUIP_RUNE, runesGuideResolver);
            resolvers.Add(QuestConditionTypes.REPLACE_RUNES, runesGuideResolver);
            resolvers.Add(QuestConditionTypes.EQUIP_HEROES_2_FULL_RUNES, runesGuideResolver);

            var soulforgeGuideResolver = new SceneOnlyGuideResolver(DialogNames.SOULFORGE);
            resolvers.Add(QuestConditionTypes.SELL_RUNES_01_BLESSED, soulforgeGuideResolver);

            // The shop resolver is given the tournament points resource type and serves only
            // BUY_X_PACK_MAX.
            var shopGuideResolver = new ShopGuideResolver(ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums.ResourceTypes.TOURNAMENT_POINTS);
            resolvers.Add(QuestConditionTypes.BUY_X_PACK_MAX, shopGuideResolver);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller that adds or removes entries
        /// changes what every later caller of this instance sees.
        /// </summary>
        public Dictionary<QuestConditionTypes, IQuestGuideResolver> GetResolvers() {
            return resolvers;
        }

        #endregion

    }
}
