/*
 * Turns raw mouse events into CustomMouseDown, CustomMouseOut and CustomMouseUp messages on the
 * collider under the cursor. In Start it registers itself with the scene's MouseHandler. It
 * remembers the object hit on press and sends CustomMouseUp only if the release lands on that same
 * object.
 */
using UnityEngine;

public class MouseInputDirecter : MonoBehaviour, MouseListener
{
	/// <summary>
	/// Holds the object that was pressed and not yet released or left; null means no press is being
	/// tracked.
	/// </summary>
	private GameObject currentlyHitObj;
	
	void MouseListener.OnLeftMouseButtonDown(Vector3 mousePosition)
	{
		Ray ray = Camera.main.ScreenPointToRay(mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
			currentlyHitObj = hit.collider.gameObject;
			hit.collider.gameObject.SendMessage("CustomMouseDown", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void MouseListener.OnLeftMouseButtonDragged(Vector3 fromPosition, Vector3 toPosition)
	{
		if(currentlyHitObj != null)
		{
			Ray ray = Camera.main.ScreenPointToRay(toPosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				//Saiu do objeto sobre outro objeto
				if(!currentlyHitObj.Equals(hit.collider.gameObject))
				{
					// Once the cursor leaves the object, it is forgotten, so moving back onto it
					// before release does not fire CustomMouseUp.
					currentlyHitObj.SendMessage("CustomMouseOut", SendMessageOptions.DontRequireReceiver);
					currentlyHitObj = null;
				}
			}
			else
			{
				currentlyHitObj.SendMessage("CustomMouseOut", SendMessageOptions.DontRequireReceiver);
				currentlyHitObj = null;
			}
		}
	}
	
	void MouseListener.OnLeftMouseButtonUp(Vector3 mousePosition)
	{
		if(currentlyHitObj != null)
		{
			Ray ray = Camera.main.ScreenPointToRay(mousePosition);
			RaycastHit hit;
			// A release over a different object, or over nothing, sends no message.
			if(Physics.Raycast(ray, out hit) && currentlyHitObj.Equals(hit.collider.gameObject))
			{
				currentlyHitObj.SendMessage("CustomMouseUp", SendMessageOptions.DontRequireReceiver);
				currentlyHitObj = null;
			}
		}
	}
	
	void Start ()
	{
		currentlyHitObj = null;
		((MouseHandler)GameObject.Find("MouseHandler").GetComponent("MouseHandler")).AddMouseListener(this);
	}
}
