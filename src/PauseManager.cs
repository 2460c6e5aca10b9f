/*
 * Writes the level label into this object's TextMesh: "Fase", the level number from
 * SceneProperties, and the total level count from Constantes.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour
{
    private GameObject SceneController;
    private SceneProperties scenePropertiesScript;
    
    void Start()
    {
        SceneController = GameObject.Find("SceneController");
        scenePropertiesScript = (SceneProperties) SceneController.GetComponent("SceneProperties");
		
		GetComponent<TextMesh>().text = "Fase " + scenePropertiesScript.LevelNumber + " - " + Constantes.LEVEL_QUANTITY;
    }
}
