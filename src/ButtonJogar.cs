/*
 * Button that shows its selected material while pressed and, when released over it, destroys its
 * parent object; dragging off restores the unselected material.
 */
using UnityEngine;

public class ButtonJogar : MonoBehaviour 
{
    public Material materialSelected;
    public Material materialUnselected;
	
	void Start()
	{
		renderer.material = materialUnselected;
	}
	
	void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}
	
	void CustomMouseUp()
	{
		renderer.material = materialUnselected;
		
		Destroy(gameObject.transform.parent.gameObject);
	}
	
	void CustomMouseOut ()
	{
		renderer.material = materialUnselected;
	}
}
