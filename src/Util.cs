/*
 * Loads a scene indirectly: it stores the target name in Constantes, then opens the Loading scene.
 */
using UnityEngine;

public class Util
{
	public static void LoadScene(string value)
	{
		Constantes.SetSceneToLoad(value);
		Application.LoadLevel("Loading");
	}
}
