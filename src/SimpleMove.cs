using UnityEngine;
using Lean;

// This script allows you to move the current GameObject based on finger drag
public class SimpleMove : MonoBehaviour
{
	protected virtual void LateUpdate()
	{
		// No hit test: any drag on screen moves this object every frame.
		LeanTouch.MoveObject(transform, LeanTouch.DragDelta);
	}
}
