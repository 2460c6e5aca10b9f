/*
 * Releasing this popup returns to the Menus scene through the Loading scene.
 */
using UnityEngine;

public class PopupGameWin : MonoBehaviour 
{
	void CustomMouseUp()
	{
		Util.LoadScene("Menus");
	}
}
