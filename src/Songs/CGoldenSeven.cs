/*
 * Declares an empty class with no fields or methods, under several imported XNA namespaces.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace GuitarGodsV1._0.Songs
{
    class CGoldenSeven
    {

    }
}
