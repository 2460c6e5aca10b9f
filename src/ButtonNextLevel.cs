/*
 * On release, the last level shows the win popup; any other level loads the next level's scene by
 * number.
 */
using UnityEngine;

public class ButtonNextLevel : MonoBehaviour 
{
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	public GameObject PopupGameWinObject;
	
	void Start () 
	{
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = SceneController.GetComponent("SceneProperties") as SceneProperties;
	}
	
	private void CustomMouseUp()
	{	
		if( scenePropertiesScript.LevelNumber == Constantes.LEVEL_QUANTITY )
		{
			GameObject.Instantiate(PopupGameWinObject);
			// Destroying the parent removes this button and everything under that parent while the
			// popup is shown.
			Destroy(this.gameObject.transform.parent.gameObject);
		}
		else
		{
			// For example, level 4 loads "Cenario5".
			Util.LoadScene("Cenario" + (scenePropertiesScript.LevelNumber + 1));
		}
	}
}
