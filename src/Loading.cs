/*
 * Loads the scene chosen by Constantes.GetSceneToLoad as soon as this scene starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	void Start () {
		Application.LoadLevel(Constantes.GetSceneToLoad());
	}
}
