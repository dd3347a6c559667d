#region Using directives

using GuitarGodsV1._0;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace GuitarGodsV1._0.Screens
{
    /// <summary>
    /// The pause menu comes up over the top of the game, giving the player options to resume or quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Fields

        ContentManager content;
        private Texture2D resume, controls, credits, buy, quit, background,
                          lightning1, lightning2, lightning3, lightning4, lightning5;
        private Vector2 origin;
        float RotationAngle1, RotationAngle2, RotationAngle3, RotationAngle4, RotationAngle5; //lightning
        Vector2 screenpos;

        float circle;

        SpriteBatch spritebatch;
        Viewport viewport;
        Rectangle fullscreen;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        /// 
        public PauseMenuScreen()
            : base("")
        {
            // One full turn in radians, 2π ≈ 6.283.
            circle = MathHelper.TwoPi;


            origin.X = viewport.Width / 2;
            origin.Y = viewport.Height / 2;
            screenpos.X = viewport.Width / 2;
            screenpos.Y = viewport.Height / 2;

            fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            // The manager is created only once, so a repeated LoadContent call keeps the same one
            // and the textures it already holds.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            resume = content.Load<Texture2D>("Textures//resume");
            controls = content.Load<Texture2D>("Textures//Controls_pause");
            buy = content.Load<Texture2D>("Textures//unlock");
            quit = content.Load<Texture2D>("Textures//Quit");
            credits = content.Load<Texture2D>("Textures//credits_pause");
            background = content.Load<Texture2D>("Textures//pauseBackground");

            // Shown as a popup over the running game rather than replacing it.
            IsPopup = true;

            MenuEntry buyGameMenuEntry = new MenuEntry(buy);
            MenuEntry resumeGameMenuEntry = new MenuEntry(resume);
            MenuEntry controlsMenuEntry = new MenuEntry(controls);
            MenuEntry quitGameMenuEntry = new MenuEntry(quit);
            MenuEntry creditsGameMenuEntry = new MenuEntry(credits);

            // Resume reuses the cancel handler, so choosing it behaves like pressing cancel.
            resumeGameMenuEntry.Selected += OnCancel;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            buyGameMenuEntry.Selected += BuyGameMenuEntrySelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;
            creditsGameMenuEntry.Selected += CreditsGameMenuEntrySelected;

           

                // This must be set before the IsTrialMode check below, which decides whether the
                // buy entry is listed.
                Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = true;

            if (Guide.IsTrialMode)
                MenuEntries.Add(buyGameMenuEntry);

            // Entries appear in the order they are added, so in trial mode buy sits above resume.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(creditsGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);


        }
 

        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {

           // Goes straight to the main menu through the loading screen, with no confirmation step.
           LoadingScreen.Load(ScreenManager, false, null,
                               new BackgroundScreen(),
                               new MainMenuScreen());
            
          
        }

        void CreditsGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The credits screen is controlled by whichever player made the selection.
            ScreenManager.AddScreen(new CreditsMenuScreen(), e.PlayerIndex);
            
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to quit" message box. This uses the loading screen to
        /// transition from the game back to the main menu screen.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, null, new BackgroundScreen(), new MainMenuScreen());
        }


        /// <summary>
        /// Event handler for when the Controls menu entry is selected.
        /// </summary>
        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Unlike credits, this passes the pause menu's own controlling player, which may be
            // null.
            ScreenManager.AddScreen(new ControlsMenuScreen(), ControllingPlayer);
        }


        void BuyGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            try
            {
                // The marketplace throws GamerPrivilegeException when the current profile may not
                // purchase, and the catch offers sign-in instead.
                Guide.ShowMarketplace(e.PlayerIndex);
            }
            catch (GamerPrivilegeException)
            {
                // Shows one sign-in pane and does not restrict it to online profiles.
                Guide.ShowSignIn(1, false);
            }
        }
        #endregion

        #region Draw


        /// <summary>
        /// Draws the pause menu screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Dims what is already drawn by TransitionAlpha, so the game behind fades as the menu
            // comes in.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha);

            spritebatch = ScreenManager.SpriteBatch;
            viewport = ScreenManager.GraphicsDevice.Viewport;

             spritebatch.Begin();

             spritebatch.End();

            // Drawn after the fade so the menu entries stay on top of it.
            base.Draw(gameTime);
        }


        #endregion
    }
}
