/*
 * Button that highlights while pressed and, when released over it, loads SceneToLoad through
 * Util.LoadScene; dragging off restores the unselected material.
 */
using UnityEngine;

public class ButtonSair : MonoBehaviour
{
	public Material materialSelected;
    public Material materialUnselected;
	public string SceneToLoad;
	
	void Start ()
	{
		renderer.material = materialUnselected;
	}
	
	void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}
	
	void CustomMouseUp()
	{
		
		Util.LoadScene(SceneToLoad);
	}
	
	void CustomMouseOut ()
	{
		renderer.material = materialUnselected;
	}
}
