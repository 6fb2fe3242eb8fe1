/*
 * Turns drags into two callbacks using GUI mouse events while SetCanDo allows it. The press
 * position is recorded, and on release the left action runs if the pointer moved left or up (GUI y
 * grows downward) and the right action runs if it moved right or down.
 */
using UnityEngine;
using System;

public class WxlMouseCtrl : MonoBehaviour {
	
	Vector2 first = Vector2.zero;
	Vector2 second = Vector2.zero;

	Action left;
	Action right;

	bool isUse = true;

	void OnGUI(){

		if (isUse) {
			if (Event.current.type == EventType.MouseDown) {
				first = Event.current.mousePosition;
			}
			
			if (Event.current.type == EventType.MouseUp) {
				second = Event.current.mousePosition;
				
				// The axes are tested separately, so a diagonal drag can run two actions.
				if (second.x < first.x) {
					ToDo (left);
					WxlDebug.Debu.Log("a");
				}
				
				if (second.x > first.x) {
					ToDo(right);
					WxlDebug.Debu.Log("b");
				}
				
				if (second.y < first.y) {
					ToDo (left);
					WxlDebug.Debu.Log("c");
				}
				
				if (second.y > first.y) {
					ToDo(right);
					WxlDebug.Debu.Log("d");
				}
				
				first = second;
			}
		}
	}

	public void SetCanDo(bool isCanDo){
		isUse = isCanDo;
	}

	public void SetAction(Action left,Action right){
		this.left = left;
		this.right = right;
	}

	void ToDo(Action toDo){
		if (toDo != null) {
			toDo();
		}
	}
}
