/*
 * Shows a pressed material while held and restores it on release or when the pointer leaves. On
 * release it opens the Facebook share page in the browser for a fixed link.
 */
using UnityEngine;

public class ButtonFacebook : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
	
	private const string LINK_FACEBOOK = "http://www.facebook.com/sharer.php?u=";
	
	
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
		
		string link = "http://www.drinkbrand.example"; 
		
		// The link is URL-escaped because it is appended as the value of the share page's query
		// parameter.
		Application.OpenURL(LINK_FACEBOOK + WWW.EscapeURL(link));
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
