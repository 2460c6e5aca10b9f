/*
 * When an object tagged Projectile enters this trigger, marks the scene's SceneProperties as
 * having the letter and removes this collectable; other contacts are ignored.
 */
using UnityEngine;

public class Collectable : MonoBehaviour {
	
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Projectile")
		{
			SceneController = GameObject.Find ("SceneController");
			scenePropertiesScript = SceneController.GetComponent ("SceneProperties") as SceneProperties;
			scenePropertiesScript.GotLetter = true;
			Destroy(this.gameObject);
		}
	}
}
