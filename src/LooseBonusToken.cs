/*
 * Holds a sprite reference; its Start and Update methods do nothing.
 */
using UnityEngine;

public class LooseBonusToken : MonoBehaviour {

    public UISprite Sprite;

    void Start()
    {
       
    }
    void Update()
    {
    }
}
