using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it replicate a UIPanel's clipping.
/// This is useful if you have a panel with depth of say 3, and want to render
/// something exclusively in-between 2 other panels.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// If there is automatically updated data, we need to adjust the clipping range and position
		if (topLeft != null && bottomRight != null)
		{
			// Screen-space y grows upward, so a holds the top edge and b the bottom edge.
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized 0..1 viewport rect. With a at (100, 500) and b at (300, 200) on an
			// 800x600 screen, this gives x 0.125, y 0.333, width 0.25, height 0.5.
			Rect rect = new Rect(
				a.x / Screen.width,
				b.y / Screen.height,
				(b.x - a.x) / Screen.width,
				(a.y - b.y) / Screen.height);

			// The ortho size shrinks with the covered height. For example, fullSize 1 over half
			// the screen gives 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
