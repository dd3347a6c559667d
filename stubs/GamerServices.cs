// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (the Xbox LIVE marketplace and
// sign-in service), which MonoGame does not have. It answers unpaid: the game stays in trial mode,
// no profile may buy, and the sign-in pane shows nothing.
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;

    public static class Guide
    {
        /// <summary>
        /// Kept for the game's own call; it does not change IsTrialMode.
        /// </summary>
        public static bool SimulateTrialMode { get; set; }

        /// <summary>
        /// True whatever SimulateTrialMode holds; only a test's own call may set it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        /// <summary>
        /// No profile here may purchase, so the marketplace always refuses.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            throw new GamerPrivilegeException();
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
        }
    }

    public class GamerPrivilegeException : Exception
    {
    }
}
