/*
 * Holds private references to one level button's sprites, button, scale, sound and launch handler.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ButtonLevel
	{
		
		UISlicedSprite level;
		UIButton pressToLevel;
		UIButtonScale scaleToLevel;
		UIButtonSound soundToLevel;
		SlotMachineLaunchButton slotMachineLaunchButtonToLevel;
		UISlicedSprite info;
		

		
	}
}
