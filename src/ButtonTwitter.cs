/*
 * Shows press feedback and, on release, opens the Twitter share page with a fixed message and
 * link.
 */
using UnityEngine;

public class ButtonTwitter : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
	
	private const string LINK_TWITTER = "http://twitter.com/share?text={0}&url={1}";
	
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
		
		string texto = "Eu estou jogando o game Lorvivel Twist and Shoot para Android! Venha jogar você também, saiba mais em "; 
		string link = "http://www.drinkbrand.example"; 
		
		// The format fills {0} with the escaped message and {1} with the escaped link; both are
		// escaped because they become query values.
		Application.OpenURL(string.Format(LINK_TWITTER, WWW.EscapeURL(texto), WWW.EscapeURL(link)));
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
