// Stand-in: XNA 3.1's GameTime.TotalRealTime, which MonoGame does not have; it hands on to
// TotalGameTime.
namespace Microsoft.Xna.Framework
{
    using System;

    public static class GameTimeExtensions
    {
        extension(GameTime gameTime)
        {
            public TimeSpan TotalRealTime => gameTime.TotalGameTime;
        }
    }
}
