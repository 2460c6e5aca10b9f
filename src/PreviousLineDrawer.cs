/*
 * Shows a faint black line between two points; the line stays hidden until ActivatePreviousLine is
 * first called.
 */
using UnityEngine;

public class PreviousLineDrawer : MonoBehaviour
{
	private LineRenderer previousLine;
	
	void Start ()
	{
		previousLine = gameObject.GetComponent<LineRenderer>();
		previousLine.renderer.enabled = false;
		
		Color color = new Color(0,0,0,0.25f);
		previousLine.SetColors(color,color);
	}
	
	public void ActivatePreviousLine(Vector3 initialPosition, Vector3 finalPosition)
	{
		previousLine.renderer.enabled = true;		
		// Both ends get z + 1, which places the line one unit further along z than the given
		// points.
		previousLine.SetPosition(0, new Vector3(initialPosition.x,initialPosition.y,initialPosition.z + 1));
		previousLine.SetPosition(1, new Vector3(finalPosition.x,finalPosition.y,finalPosition.z + 1));
	}
}
