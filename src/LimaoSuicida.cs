/*
 * Removes its own GameObject as soon as it starts, so no placed instance outlasts scene start.
 */
using UnityEngine;

public class LimaoSuicida : MonoBehaviour {
	
	void Start(){
		Destroy(gameObject);
	}
	
}
