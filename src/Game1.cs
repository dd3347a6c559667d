namespace GuitarGodsV1._0
{
    using Microsoft.Xna.Framework;

    using GuitarGodsV1._0.Screens;
    using GuitarGodsV1._0.Utilities;

    /// <summary>
    /// The game: it opens a 1280x720 window and hands everything else to the ScreenManager,
    /// starting with the background and the main menu.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            Content.RootDirectory = "Content";
            SingletonContentManager.Get().InitializeContentManager(this);

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);

            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }
    }
}
