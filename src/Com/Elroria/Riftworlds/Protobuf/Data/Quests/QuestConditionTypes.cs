/*
 * Lists the quest condition kinds as plain enum members. None has an explicit value, so each
 * member's number is its position.
 */
namespace Com.Elroria.Riftworlds.Protobuf.Data.Quests
{
    /// <summary>
    /// What a quest counts, as the server's protocol names it.
    /// </summary>
    public enum QuestConditionTypes
    {
        /// <summary>
        /// HEROES_COUNT is 0 and BUY_X_PACK_MAX is 24; inserting or reordering a member renumbers
        /// every member after it.
        /// </summary>
        HEROES_COUNT,
        EQUIP_HEROES_COUNT,
        SIDEQUEST,
        CAMP_X_AREA,
        REACH_STARS,
        CLAIM_MILESTONE_X,
        CLAIM_STAR_REWARDS_X,
        COMPLETE_DAILY_MISSION_X,
        SHOP_CLERIC_STORY_X,
        BUY_HEROES_X,
        WIN_BATTLES_X,
        POWERUP_WAVE_COUNT,
        POWERUP_X,
        SKIP_WAVES_500,
        SKIP_WAVES_TOTAL_X,
        REACH_WAVE_REWARDED,
        POWERUP_1,
        REACH_WAVE_X,
        UPGRADE_RUNE_1,
        UPGRADE_RUNE_X,
        UNEQUIP_RUNE,
        REPLACE_RUNES,
        EQUIP_HEROES_2_FULL_RUNES,
        SELL_RUNES_01_BLESSED,
        BUY_X_PACK_MAX
    }
}
