/*
 * Builds the first menu the game shows, with entries in the order Play Game, Reverb Options and
 * Exit. That order sets the selection index of each, with Play Game at 0. Play Game goes through
 * the loading screen, which exits every screen present, the background included, before the game
 * screen is added. Reverb Options puts its screen on top and leaves this menu in place. Exit and
 * the cancel input both reach the OnCancel override, which closes the game. LoadContent starts the
 * main menu music.
 */
namespace GuitarGodsV1._0.Screens
{
    #region Using Statements
    using Microsoft.Xna.Framework;
    using GuitarGodsV1._0.AudioManager;
    #endregion

    /// <summary>
    /// The main menu is the first thing shown when the game starts.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            MenuEntry reverbOptionsMenuEntry = new MenuEntry("Reverb Options");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            reverbOptionsMenuEntry.Selected += ReverbOptionsMenuEntrySelected;
            // The event form of OnCancel calls the virtual one, which this class overrides. So
            // choosing Exit ends the game instead of only closing this screen.
            exitMenuEntry.Selected += OnCancel;

            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(reverbOptionsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }

        public override void LoadContent()
        {
            CAudioManager.Get().PlayMainMenuMusic();
        }

        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passing true marks the load as slow, so the loading screen draws its "Loading..."
            // text while the other screens go.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }

        void ReverbOptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Nothing here exits this menu, so leaving the options screen comes back to it.
            ScreenManager.AddScreen(new CReverbOptionsScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Cancelling the main menu ends the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }
    }
}
