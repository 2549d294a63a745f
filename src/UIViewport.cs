using UnityEngine;

/// <summary>
/// Viewport camera just sets the viewport rect to the bounding box around the 2 transforms.
/// This can be used for rendering into a texture, or setting up a split-screen effect.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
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

	/// <summary>
	/// Screen y grows upward, so the bottom-right point sets the rect's bottom. E.g. tl (100,500)
	/// and br (300,200) on 800x600 give x 0.125, y 0.333, w 0.25, h 0.5.
	/// </summary>
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			Rect v = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			float ms = fullSize * v.height;
			if (v != mCam.rect) mCam.rect = v;
			if (mCam.orthographicSize != ms) mCam.orthographicSize = ms;
		}
	}
}
