/*
 * Polls the left mouse button each frame and forwards press, release and drag events to every
 * registered MouseListener, in the order they were added.
 */
using UnityEngine;
using System.Collections;

public class MouseHandler : MonoBehaviour
{
	private enum MouseButtons { LEFT = 0, MIDDLE = 1, RIGHT = 2 }
	
	private bool isLeftMouseButtonPressed;
	private Vector3 previousMousePosition;
	private Vector3 currentMousePosition;
	private ArrayList mouseListeners = new ArrayList();
	
	public void AddMouseListener(MouseListener listener)
	{
		mouseListeners.Add(listener);
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			isLeftMouseButtonPressed = true;
			// Both positions start at the press point, so the first drag reports movement from
			// there.
			previousMousePosition = currentMousePosition = Input.mousePosition;
			
			for(int i = 0; i < mouseListeners.Count; i++)
				((MouseListener)mouseListeners[i]).OnLeftMouseButtonDown(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			isLeftMouseButtonPressed = false;
			
			for(int i = 0; i < mouseListeners.Count; i++)
				((MouseListener)mouseListeners[i]).OnLeftMouseButtonUp(Input.mousePosition);
		}
		else if(isLeftMouseButtonPressed)
		{
			// Any frame where the button is held, but is neither newly pressed nor released,
			// counts as a drag, even when the mouse has not moved.
			previousMousePosition = currentMousePosition;
			currentMousePosition = Input.mousePosition;
			
			for(int i = 0; i < mouseListeners.Count; i++)
				((MouseListener)mouseListeners[i]).OnLeftMouseButtonDragged(previousMousePosition, currentMousePosition);
		}
	}
}
