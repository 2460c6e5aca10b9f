/*
 * Skips the intro: releasing the button loads the menu scene.
 */
using UnityEngine;

public class ButtonPularIntro : MonoBehaviour 
{
	private void CustomMouseUp()
	{	
		Util.LoadScene("Menus");
	}
}
