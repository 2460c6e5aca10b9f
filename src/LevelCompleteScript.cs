/*
 * Sets the medal on the level-complete screen from the tries left in the scene's SceneProperties:
 * gold if any gold tries remain, else silver, else bronze.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
{
    public Material MaterialMedalhaOuro;
	public Material MaterialMedalhaPrata;
	public Material MaterialMedalhaBronze;
	
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;

	// Use this for initialization
	void Start ()
	{
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = (SceneProperties) SceneController.GetComponent("SceneProperties");
		
		// If all three counts are zero, the renderer keeps its existing material.
		if(scenePropertiesScript.GoldTries > 0) renderer.material = MaterialMedalhaOuro;
		else if(scenePropertiesScript.SilverTries > 0) renderer.material = MaterialMedalhaPrata;
		else if(scenePropertiesScript.BronzeTries > 0) renderer.material = MaterialMedalhaBronze; 
	}
}
