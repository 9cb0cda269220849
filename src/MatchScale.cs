/*
 * Scales the object uniformly at start by the smaller of the screen-to-reference height and width
 * ratios, so the whole reference area fits on screen.
 */
using UnityEngine;
  
 public class MatchScale : MonoBehaviour
 {
     public float OriginalHeight;
     public float OriginalWidth;
     void Start()
     {
        var scale = Screen.height / OriginalHeight;
         if (Screen.width / OriginalWidth < scale)
         {
             scale = Screen.width / OriginalWidth;
         }
         
         transform.localScale = Vector3.one * scale;
     }
 }
