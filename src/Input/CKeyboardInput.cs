namespace GuitarGodsV1._0.Input
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Content;
  using Microsoft.Xna.Framework.Graphics;
  using Microsoft.Xna.Framework.Input;

  /// <summary>
  /// Holds the previous and current keyboard states and the pressed keys. The properties expose
  /// only the current ones.
  /// </summary>
  class CKeyboardInput
  {
    KeyboardState last; // the last keyboard state
    KeyboardState current; // the most recent keyboard state
    Keys[] currentkeys; // the keys being pressed

    /// <summary>
    /// Gets the current keyboard state
    /// </summary>
    public KeyboardState GetState
    {
      get { return current; }
    }

    /// <summary>
    /// Gets an array of the currently pressed keys
    /// </summary>
    public Keys[] GetPressedKeys
    {
      get { return currentkeys; }
    }
  }
}
