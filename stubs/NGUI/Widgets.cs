// Stand-in for NGUI 2.x (the UI library): widgets keep their state in fields; nothing is drawn.
// A plain stand-in written from the game's calls, not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public Material material;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public string text = "";
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public bool supportEncoding = true;
}

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial = new Material((Shader)null);
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
	public virtual Type type { get { return Type.Simple; } set { } }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite { }

public class UITexture : UIWidget
{
	public Texture mainTexture
	{
		get { return material != null ? material.mainTexture : null; }
		set { if (material == null) material = new Material((Shader)null); material.mainTexture = value; }
	}
}

public class UIPanel : MonoBehaviour { }
