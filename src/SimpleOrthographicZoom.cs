using UnityEngine;
using Lean;

// This script allows you to zoom the main camera with a pinch gesture
public class SimpleOrthographicZoom : MonoBehaviour
{
	/// <summary>The minimum orthographic size of the camera.</summary>
	public float MinSize = 10.0f;

	/// <summary>The maximum orthographic size of the camera.</summary>
	public float MaxSize = 60.0f;

	protected virtual void LateUpdate()
	{
		// Zero scale is skipped to avoid dividing by zero. Example: pinch 2 turns size 40 into 20,
		// zooming in.
		if (Camera.main != null && LeanTouch.PinchScale > 0.0f)
		{
			// Modify the orthographic size based on the pinch scale
			Camera.main.orthographicSize /= LeanTouch.PinchScale;
			// Keeps the zoom within MinSize..MaxSize, e.g. 5 becomes 10.
			Camera.main.orthographicSize =Mathf.Clamp(Camera.main.orthographicSize,MinSize,MaxSize);
		}
	}
}
