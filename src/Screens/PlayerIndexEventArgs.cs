namespace GuitarGodsV1._0.Screens
{
    using System;
    using Microsoft.Xna.Framework;

    /// <summary>
    /// Event arguments that tell which player raised an event.
    /// </summary>
    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }
}
