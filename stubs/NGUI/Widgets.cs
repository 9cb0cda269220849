// Stand-in for NGUI 2.x (the UI library): widgets keep their state in fields; nothing is drawn.
// A plain stand-in written from the game's calls, not NGUI's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;
	public Material material;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual Texture mainTexture { get { return material != null ? material.mainTexture : null; } set { } }
	public virtual void MakePixelPerfect() { }
	public void MarkAsChanged() { }
	public UIPanel panel;
}

public class UIFont : MonoBehaviour { }

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }
	public string text = "";
	public UIFont font;
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public int lineWidth, maxLineCount;
	public bool multiLine = true, supportEncoding = true, shrinkToFit;
	public Vector2 relativeSize { get { return new Vector2(text.Length, 1); } }
}

public class UIAtlas : MonoBehaviour
{
	public class Sprite { public string name; public Rect outer, inner; }
	public Material spriteMaterial = new Material((Shader)null);
	public Texture texture { get { return spriteMaterial.mainTexture; } }
	public List<Sprite> spriteList = new List<Sprite>();
	public Sprite GetSprite(string name) { return new Sprite { name = name }; }
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public UIAtlas atlas;
	public string spriteName = "";
	public float fillAmount = 1f;
	public FillDirection fillDirection;
	public bool invert, fillCenter = true;
	public virtual Type type { get { return Type.Simple; } set { } }
	public override Texture mainTexture { get { return atlas != null ? atlas.texture : null; } set { } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UIFilledSprite : UISprite
{
	public override Type type { get { return Type.Filled; } }
}

public class UITexture : UIWidget
{
	public Rect uvRect = new Rect(0, 0, 1, 1);
	public override Texture mainTexture
	{
		get { return material != null ? material.mainTexture : null; }
		set { if (material == null) material = new Material((Shader)null); material.mainTexture = value; }
	}
}

public class UIPanel : MonoBehaviour
{
	public enum Clipping { None, AlphaClip, SoftClip }
	public Clipping clipping;
	public Vector4 clipRange;
	public Vector2 clipSoftness;
	public float alpha = 1f;
	public void Refresh() { }
}
