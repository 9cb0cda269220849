/*
 * Every frame, sets the camera's orthographic size from the screen side that limits the target
 * aspect ratio.
 */
using UnityEngine;

public class Scaling : MonoBehaviour {

	public int TargetWidth;
	public int TargetHeight;

	// Update is called once per frame
	void Update () {
		if(1f*Screen.width/Screen.height>1f*TargetWidth/TargetHeight){
			camera.orthographicSize = 1f/Screen.width*TargetWidth;
		}else{
			camera.orthographicSize = 1f/Screen.height*TargetHeight;
		}
	}
}
