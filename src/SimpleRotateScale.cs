using UnityEngine;
using Lean;

// This script allows you to rotate and scale the current GameObject based on finger input events
public class SimpleRotateScale : MonoBehaviour
{
	/// <summary>
	/// No hit test: any twist or pinch on screen rotates and scales this object.
	/// </summary>
	protected virtual void LateUpdate()
	{
		// Rotate and scale the current GameObject
		LeanTouch.RotateObject(transform, LeanTouch.TwistDegrees);
		LeanTouch.ScaleObject(transform, LeanTouch.PinchScale);
	}
}
