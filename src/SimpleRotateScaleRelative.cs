using UnityEngine;
using Lean;

// This script allows you to rotate and scale the current GameObject, relative to the center of the fingers, based on finger input events
public class SimpleRotateScaleRelative : MonoBehaviour
{
	protected virtual void LateUpdate()
	{
		// One center per frame is shared so rotation and scaling pivot on the same point.
		var center = LeanTouch.GetCenterOfFingers();

		// Rotate and scale the current GameObject, relative to the center of the fingers
		LeanTouch.RotateObjectRelative(transform, LeanTouch.TwistDegrees, center);
		LeanTouch.ScaleObjectRelative(transform, LeanTouch.PinchScale, center);
	}
}
