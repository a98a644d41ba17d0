/*
 * Lists scene identifiers; None is the zero value that a default SceneNames holds.
 */
namespace ElroRia.RiftWorlds.GeneralUtilities.Helpers
{
    /// <summary>
    /// The game's scenes. Home is also spelled HomeScreen.
    /// </summary>
    public enum SceneNames
    {
        None,
        LoadingScene,
        Home,
        /// <summary>
        /// An alias that shares Home's value, so comparisons and switch cases treat the two as one.
        /// ToString of that value may give either name.
        /// </summary>
        HomeScreen = Home,
        /// <summary>
        /// Menu takes the value after Home, because the alias uses no number of its own.
        /// </summary>
        Menu,
        DEV_battle_scene,
        DEV_battle_scene_empty_grid,
        DEV_battle_scene_leader_group,
        DEV_battle_scene_retreat,
        DEV_battle_scene_helpers,
        DEV_battle_scene_controlled_leader,
        DEV_battle_scene_auto_leader,
        DEV_battle_group,
        DEV_battle_scene_for_battle_tutorials,
        DEV_battle_scene_for_battle_tutorials_1,
        DEV_battle_scene_cutscene,
        DEV_battle_scene_final_test,
        DEV_battle_scene_v2,
        DEV_battle_scene_ai,
        DEV_battle_player_vs_player,
        DEV_battle_daily_challenge,
        DEV_battle_arcane_trials,
        DEV_battle_catch_boss,
        DEV_battle_rune_tutorial
    }
}
