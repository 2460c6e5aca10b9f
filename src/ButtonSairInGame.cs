/*
 * In-game exit button with press feedback: the selected material shows while held, and releasing
 * it loads the menu scene.
 */
using UnityEngine;

public class ButtonSairInGame : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
		
	void Start () 
	{
		renderer.material = materialUnselected;
	}
	
	private void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}

	private void CustomMouseUp()
	{	
		renderer.material = materialUnselected;
		Util.LoadScene("Menus");
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
