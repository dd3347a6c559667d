// Stand-in: XNA 3.1's Microsoft.Xna.Framework.Storage namespace, which MonoGame does not have.
// The game only names it in using lines, so it is empty.
namespace Microsoft.Xna.Framework.Storage
{
}
