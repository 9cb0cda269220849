/*
 * Colors the announcement, number and good-luck labels according to
 * Globals.MachineTypeIDentification, and reapplies that color every frame.
 */
using UnityEngine;

public class Announcement : MonoBehaviour {
	
	public UILabel AnnouncementLabel;
	public UILabel NumberAnnouncementLabel;
	public UILabel GoodLuckLabel;
			
	void Start()
	{
	}

	/// <summary>
	/// Each branch is an exact, case-sensitive string match that sets all three labels to one
	/// opaque color. A name that matches no branch leaves the colors as they are. Because this runs
	/// every frame, any color set on these labels elsewhere is overwritten while the machine name
	/// matches a branch.
	/// </summary>
	void Update() {
	 	// Colors by name: black for Atlasp, AtlasAladdin and AtlasTravel; green for Atlasw; cyan
	 	// for Atlasa and AtlasCarnival; blue for AtlasSpa, AtlasCafe and AtlasCafeNew.
	 	if(Globals.MachineTypeIDentification == "Atlasp"){
			AnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 0f, 1f);
	 	}
	 	
	 	if(Globals.MachineTypeIDentification == "Atlasw"){
			AnnouncementLabel.color = new Color(0f, 1f, 0f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 1f, 0f, 1f);
			GoodLuckLabel.color = new Color(0f, 1f, 0f, 1f);
	 	}
	 	
	 	if(Globals.MachineTypeIDentification == "Atlasa"){
			AnnouncementLabel.color = new Color(0f, 1f, 1f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 1f, 1f, 1f);
			GoodLuckLabel.color = new Color(0f, 1f, 1f, 1f);
	 	}
		
		if(Globals.MachineTypeIDentification == "AtlasAladdin"){
			AnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 0f, 1f);
	 	}
	 	
		if(Globals.MachineTypeIDentification == "AtlasTravel"){
			AnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 0f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 0f, 1f);
	 	}
		
		if(Globals.MachineTypeIDentification == "AtlasCarnival"){
			AnnouncementLabel.color = new Color(0f, 1f, 1f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 1f, 1f, 1f);
			GoodLuckLabel.color = new Color(0f, 1f, 1f, 1f);
	 	}
		
		if(Globals.MachineTypeIDentification == "AtlasSpa"){
			AnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 1f, 1f);
	 	}
		
		if(Globals.MachineTypeIDentification == "AtlasCafe"){
			AnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 1f, 1f);
	 	}
		
		if(Globals.MachineTypeIDentification == "AtlasCafeNew"){
			AnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			NumberAnnouncementLabel.color = new Color(0f, 0f, 1f, 1f);
			GoodLuckLabel.color = new Color(0f, 0f, 1f, 1f);
	 	}
	 }

}
