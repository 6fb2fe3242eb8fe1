using UnityEngine;
using Lean;

// This script allows you to drag the current GameObject
public class SimpleDrag : MonoBehaviour
{
	/// <summary>
	/// Only the finger that went down on this object drags it; other fingers are ignored.
	/// </summary>
	private LeanFinger draggingFinger;

	/// <summary>This stores which layers you can drag this GameObject on.</summary>
	public LayerMask LayerMask = Physics.DefaultRaycastLayers;

	/// <summary>
	/// Static events are removed in OnDisable so a disabled object receives no callbacks.
	/// </summary>
	protected virtual void OnEnable()
	{
		// Hook into the events we need
		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnFingerUp   += OnFingerUp;
	}
	
	protected virtual void OnDisable()
	{
		// Unhook the events
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnFingerUp   -= OnFingerUp;
	}
	
	protected virtual void LateUpdate()
	{
		// If we have a selected finger, move to it's position
		if (draggingFinger != null)
		{
			LeanTouch.MoveObject(transform, draggingFinger.DeltaScreenPosition);
		}
		
	}
	public void OnFingerDown(LeanFinger finger)
	{
		Ray ray = finger.GetRay();
		RaycastHit hit;

		// Only colliders on LayerMask count, and the hit must be this exact GameObject, so a child
		// collider starts no drag.
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerMask))
		{
			// This will return true if the ray hits the current GameObject
			if (hit.collider.gameObject == gameObject)
			{
				draggingFinger = finger;
			}
		}
	}
	
	public void OnFingerUp(LeanFinger finger)
	{
		// We're no longer dragging with this finger 
		if (finger == draggingFinger)
		{
			draggingFinger = null;
		}
	}
}
