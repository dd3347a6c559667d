/*
 * Shows the credits picture over the whole viewport. The picture is also the menu's only entry,
 * and selecting it runs the cancel handler, which exits the screen, so selecting it and cancelling
 * do the same thing. Pressing up or down with one entry wraps back to that same entry.
 */
namespace GuitarGodsV1._0.Screens
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// The credits screen shows the credits picture, which is its one entry, so selecting it or
    /// cancelling goes back.
    /// </summary>
    class CreditsMenuScreen : MenuScreen
    {
        ContentManager content;
        Texture2D credits;

        public CreditsMenuScreen() : base("Credits")
        {
        }

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            credits = content.Load<Texture2D>("Textures//CreditsScreen");

            // The entry is built here rather than in the constructor because the picture needs the
            // ContentManager. That manager comes from ScreenManager.Game, and ScreenManager is
            // still null while the constructor runs.
            MenuEntry backMenuEntry = new MenuEntry(credits);
            backMenuEntry.Selected += OnCancel;
            MenuEntries.Add(backMenuEntry);
        }

        /// <summary>
        /// This replaces MenuScreen's Draw, so neither the title nor the entry's own drawing
        /// appears. The picture is drawn at full white, with no fade and no slide.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            spriteBatch.Begin();
            spriteBatch.Draw(credits, new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White);
            spriteBatch.End();
        }
    }
}
