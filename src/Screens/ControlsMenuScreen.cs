/*
 * Shows a fixed controls image over a background whose two shadow layers are tinted by colours
 * that cycle on every draw, plus a notice layer in trial mode. LoadContent must run before Draw:
 * it loads every texture, makes the controls image the single Back entry, and sets the starting
 * tints.
 */
namespace GuitarGodsV1._0.Screens
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Audio;
  using Microsoft.Xna.Framework.Content;
  using Microsoft.Xna.Framework.GamerServices;
  using Microsoft.Xna.Framework.Graphics;
  using Microsoft.Xna.Framework.Input;
  using Microsoft.Xna.Framework.Media;

  using GuitarGodsV1._0;
  using GuitarGodsV1._0.Utilities;

  /// <summary>
  /// The controls screen shows the game's controls over a background
  /// with animated shadows, and a notice while in trial mode.
  /// </summary>
  class ControlsMenuScreen : MenuScreen
  {
    MenuEntry BackMenuEntry;
    ContentManager content;
    Texture2D backgroundTexture;
    Texture2D rightShadow;
    Texture2D leftShadow;
    Texture2D controls;
    Texture2D controlsTrial;
    Color leftColor;
    Color rightColor;

    public ControlsMenuScreen():base("Controls")
    {
    }

    /// <summary>
    /// Load graphics content for the game.
    /// </summary>
    public override void LoadContent()
    {
       // The manager is created once and reused if LoadContent runs again.
       if (content == null)
         content = new ContentManager(ScreenManager.Game.Services, "Content");

       backgroundTexture = content.Load<Texture2D>("Textures//ControlsBackground");
       controls = content.Load<Texture2D>("Textures//ControlsScreen");
       leftShadow = content.Load<Texture2D>("Textures//ControlsLeftShadow");
       rightShadow = content.Load<Texture2D>("Textures//ControlsRightShadow");
       controlsTrial = content.Load<Texture2D>("Textures//ControlsTrial");

       // The controls image itself is the menu entry, and selecting it leaves through OnCancel.
       BackMenuEntry = new MenuEntry(controls);

       BackMenuEntry.Selected += OnCancel;

       MenuEntries.Add(BackMenuEntry);

       leftColor = new Color(0, 0, 0);
       rightColor = new Color(250, 250, 250);

       base.LoadContent();
    }

    public override void Draw(GameTime gameTime) 
    { 
      SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
      Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;
      Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

      // The tints advance once per Draw call, so the cycle speed follows the draw rate.
      UpdateColor(ref leftColor);
      UpdateColor(ref rightColor);

      // Later draws land on top: background, the two tinted shadows, the controls image, then the
      // trial notice.
      spriteBatch.Begin();
      spriteBatch.Draw(backgroundTexture, fullscreen, Color.White);
      spriteBatch.Draw(leftShadow, fullscreen, leftColor);
      spriteBatch.Draw(rightShadow, fullscreen, rightColor);
      spriteBatch.Draw(controls, fullscreen, Color.White);

      if(Guide.IsTrialMode)
      {
        spriteBatch.Draw(controlsTrial, fullscreen, Color.White);
      }

      spriteBatch.End();
    }

    /// <summary>
    /// R climbs by 5 from 0 to 250, then all channels reset to black, a 51-call cycle; R only lands
    /// on 250 because it starts at a multiple of 5. G and B are bytes and wrap past 255, so G reads
    /// 252 after 36 steps and 3 after 37. rightColor starts with R at 250, so its first call blacks
    /// it out, one step behind leftColor.
    /// </summary>
    public void UpdateColor(ref Color _color)
    {
      if (_color.R != 250)
      {
        _color.R += 5;
        _color.G += 7;
        _color.B += 14;
      }
      else
      {
        _color.R = 0;
        _color.G = 0;
        _color.B = 0;
      }
    }
  }
}
