/*
 * Share button: on release, it stores the current scene's level number in a static field and then
 * loads the sharing scene.
 */
using UnityEngine;

public class ButtonCompartilhar : MonoBehaviour 
{
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	
	void Start () 
	{
		// Requires an object named SceneController; Find returns null otherwise and Start throws.
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = SceneController.GetComponent("SceneProperties") as SceneProperties;
	}
	
	private void CustomMouseUp()
	{	
		// ButtonVoltar reads this value in the sharing scene to decide where play continues.
		Constantes.LEVEL_ACTUAL = scenePropertiesScript.LevelNumber;
		Util.LoadScene("Compartilhar");
	}
}
