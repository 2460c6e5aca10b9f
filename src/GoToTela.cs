/*
 * Menu button with press feedback that, on release, asks CameraMovement to move to the screen
 * chosen in TelaAlvo. Each mouse event is logged.
 */
using UnityEngine;

public class GoToTela : MonoBehaviour
{
	public CameraMovement.Telas TelaAlvo;
	public Material materialPressed;
	public Material materialUnpressed;
	
	private CameraMovement cameraMovement;
	
	void Start () 
	{
		// Requires the main camera to have a child named Onda with a CameraMovement component.
		cameraMovement = (CameraMovement)Camera.mainCamera.transform.FindChild("Onda").GetComponent("CameraMovement");
	}
	
	private void CustomMouseDown()
	{
		Debug.Log("CustomMouseDown");
		renderer.material = materialPressed;
	}
	
	private void CustomMouseUp()
	{
		Debug.Log("CustomMouseUp");
		renderer.material = materialUnpressed;
		cameraMovement.GoToTela(TelaAlvo);
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnpressed;
		Debug.Log("CustomMouseOut");
	}
}
