namespace GuitarGodsV1._0.Screens
{
    #region Using Statements
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    #endregion

    /// <summary>
    /// One entry in a MenuScreen: a line of text or a picture, which raises Selected when the
    /// player chooses it.
    /// </summary>
    class MenuEntry
    {
        #region Fields

        Texture2D texture;

        /// <summary>
        /// Fades the selection mark in and out, so that moving the selection looks smooth.
        /// </summary>
        float selectionFade;

        #endregion

        #region Properties

        public string Text { get; set; }

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Selected;

        /// <summary>
        /// Raised when the player moves an analog sub option of the selected entry.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Highlighted;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        protected internal virtual void OnHighlightEntry(PlayerIndex playerIndex)
        {
            if (Highlighted != null)
                Highlighted(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        public MenuEntry(string text)
        {
            Text = text;
        }

        public MenuEntry(Texture2D texture)
        {
            this.texture = texture;
        }

        #endregion

        #region Update and Draw

        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

        /// <summary>
        /// Draws the text, or the picture, in yellow when selected and white otherwise.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position, bool isSelected,
                                 GameTime gameTime)
        {
            Color color = Color.Lerp(Color.White, Color.Yellow, selectionFade) *
                          (screen.TransitionAlpha / 255f);

            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;

            if (texture != null)
            {
                spriteBatch.Draw(texture, position, color);
                return;
            }

            float scale = 1 + selectionFade * 0.1f;
            Vector2 origin = new Vector2(0, screenManager.Font.LineSpacing / 2);

            spriteBatch.DrawString(screenManager.Font, Text, position, color, 0,
                                   origin, scale, SpriteEffects.None, 0);
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            return texture != null ? texture.Height : screen.ScreenManager.Font.LineSpacing;
        }

        #endregion
    }
}
