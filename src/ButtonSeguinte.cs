/*
 * Press-state button that loads the scene named in SceneToLoad on release.
 */
using UnityEngine;

public class ButtonSeguinte : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
	public string SceneToLoad;

	/// <summary>
	/// No material is set here, so until first pressed the renderer keeps its own material.
	/// </summary>
	void Start () 
	{
		
	}
	
	private void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}
	
	private void CustomMouseUp()
	{	
		renderer.material = materialUnselected;
		Util.LoadScene(SceneToLoad);
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
