/*
 * A sliced sprite whose type property always reports Tiled, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	public override Type type { get { return Type.Tiled; } }
}
