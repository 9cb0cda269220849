/*
 * Passes clicks on this object to the assigned TextureToken's OnClick.
 */
using UnityEngine;
using AssemblyCSharp;
using SimpleJSON;
using mxScratchOff;

public class UITextureToken : MonoBehaviour 
{
    public UITexture UITextureTexture;
    public TextureToken textureToken;
    public Collider UITextureTokenCol;
	void Start () 
    {
	}
	
	
	void Update () 
    {
	}

    public void OnClick()
    {
        textureToken.OnClick();
    }

}
