namespace ElroRia.RiftWorlds.Helpers.General
{
    /// <summary>
    /// Settings of the game's screens.
    /// </summary>
    public static class GeneralGameUISettings
    {
        /// <summary>
        /// How many battle teams the player keeps besides the PvP team.
        /// </summary>
        public static int GetMaxNumberOfPlayerTeams()
        {
            return 1;
        }
    }
}
