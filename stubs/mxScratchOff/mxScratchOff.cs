// Stand-in for mxScratchOff (by its name, a scratch-off effect library for Unity): a plain stand-in,
// not the real library. The game names only its namespace (src/UITextureToken.cs) and uses none of it.
// An empty namespace is known only in its own compilation, so this file is built with the game's
// scripts (Assembly-CSharp.csproj).
namespace mxScratchOff
{
}
