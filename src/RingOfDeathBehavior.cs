/*
 * Destroys anything that collides with it. For a projectile that is not yet finishing the level,
 * it also re-enables aiming on the active cannon and spends a try.
 */
using UnityEngine;

public class RingOfDeathBehavior : MonoBehaviour 
{
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	
	void Start ()
	{
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = (SceneProperties) SceneController.GetComponent("SceneProperties");
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		Destroy (collision.gameObject);
		
		// Destroy waits until the end of the frame, so the destroyed object's tag and component
		// can still be read here.
		if(collision.gameObject.tag == "Projectile" && !collision.gameObject.GetComponent<ProjectileBehavior>().isEndingLevel)
		{
			//Ativa o LineDrawer do canhao
			((LineDrawer)scenePropertiesScript.ActiveCannon.GetComponent("LineDrawer")).SetLineDrawingEnabled(true);
			scenePropertiesScript.DecreaseTryCount();
		}
	}
}
