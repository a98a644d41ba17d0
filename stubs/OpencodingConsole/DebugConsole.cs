// Stand-in for the Opencoding Console asset: the in-game console that shows the game's log over the screen. It
// keeps whether it is shown and says so in the log; there is no screen to draw it on.
using UnityEngine;

namespace Opencoding.Console
{
    /// <summary>
    /// The console's static switch the game calls.
    /// </summary>
    public static class DebugConsole
    {
        private static bool isVisible;

        public static bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                Debug.Log("[DebugConsole] " + (value ? "shown" : "hidden"));
            }
        }
    }
}
