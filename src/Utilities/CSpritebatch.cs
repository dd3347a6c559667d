/*
 * Declares an empty class; it has no fields or methods.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace GuitarGodsV1._0.Utilities
{
    class CSpritebatch
    {
    }
}
