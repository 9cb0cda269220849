/*
 * Forwards taps on this object to PopUpGame.OnClick, toggling its current window.
 */
using UnityEngine;

public class PopUpGameExit : MonoBehaviour
{
  	public PopUpGame PopUpGame;


  void Start()
  {		
	   
  }  
  
  void Update()
  {
	   
	   
  }

      
   private void OnClick()
   {
       PopUpGame.OnClick();       
   }
}
