// Stand-in for the game server: the player's tutorial progress.
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Keeps the step the client moves a tutorial group to, the groups it finishes, and the end of the
    /// initial tutorial, so a restarted game goes on where the player left off. The caller holds the
    /// store's SyncRoot.
    /// </summary>
    public static class TutorialRequests
    {
        /// <summary>
        /// The player's tutorial progress; a player without any has started no group.
        /// </summary>
        public static TutorialRecord Tutorial(PlayerRecord player)
        {
            if (player.Tutorial == null)
            {
                player.Tutorial = new TutorialRecord();
            }
            return player.Tutorial;
        }

        public static object SetStep(PlayerRecord player, JsonElement data)
        {
            TutorialRecord tutorial = Tutorial(player);
            string group = data.GetProperty("group").GetString();
            tutorial.Steps[group] = data.GetProperty("step").GetInt32();
            if (data.GetProperty("finished").GetBoolean() && !tutorial.Finished.Contains(group))
            {
                tutorial.Finished.Add(group);
            }
            return tutorial;
        }

        public static object SetFinished(PlayerRecord player)
        {
            player.Profile.TutorialFinished = true;
            return Tutorial(player);
        }
    }
}
