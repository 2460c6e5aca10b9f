/*
 * Continue button for the sharing scene, with press feedback.
 */
using UnityEngine;

public class ButtonVoltar : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
	
	void Start () 
	{
		renderer.material = materialUnselected;
	}
	
	private void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}
	
	private void CustomMouseUp()
	{	
		renderer.material = materialUnselected;
		// LEVEL_ACTUAL holds the level stored by the share button. The last level returns to the
		// menu, and any other level continues with the next one; for example, 3 loads "Cenario4".
		if( Constantes.LEVEL_ACTUAL == Constantes.LEVEL_QUANTITY )
			Util.LoadScene("Menus");
		else
			Util.LoadScene("Cenario" + (Constantes.LEVEL_ACTUAL+1));
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
