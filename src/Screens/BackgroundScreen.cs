/*
 * Draws one picture stretched over the whole viewport, beneath every other screen. The screen
 * keeps its own ContentManager, made on the first LoadContent and emptied in UnloadContent. Update
 * always tells the base class the screen is uncovered, so menus on top never push it into the
 * Hidden state, and it keeps drawing under them.
 */
namespace GuitarGodsV1._0.Screens
{
    #region Using Statements
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    #endregion

    /// <summary>
    /// Draws one background picture behind the menus, whatever lies on top of it.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        /// <summary>
        /// This is the screen's own manager, so UnloadContent frees what this screen loaded and
        /// nothing other screens loaded through their managers.
        /// </summary>
        ContentManager content;
        Texture2D backgroundTexture;

        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public override void LoadContent()
        {
            // The manager is made only when there is none yet, so a second LoadContent reuses it
            // instead of building another.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("Textures//background");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        /// <summary>
        /// Passes false for coveredByOtherScreen, so the background stays shown under the menus.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha goes from 0 fully off to 255 fully shown. Used for all three colour
            // channels, it darkens the picture towards black rather than making it see-through.
            // Halfway through a transition, position 0.5 gives 255 - 127.5, which the byte cast
            // cuts to 127.
            byte fade = TransitionAlpha;

            spriteBatch.Begin();
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));
            spriteBatch.End();
        }
    }
}
