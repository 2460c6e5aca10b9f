using UnityEngine;

/// <summary>
/// Receives the left button events that MouseHandler polls, in screen pixels.
/// </summary>
public interface MouseListener
{
	void OnLeftMouseButtonDown(Vector3 mousePosition);
	void OnLeftMouseButtonDragged(Vector3 fromPosition, Vector3 toPosition);
	void OnLeftMouseButtonUp(Vector3 mousePosition);
}
