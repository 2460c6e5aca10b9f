/*
 * Letterboxes the main camera to 3:2 on screens that are narrower than 3:2.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour 
{
	float largura;
	float altura;
	float ratio;

	
	// Use this for initialization
	void Awake ()
	{
		largura = Screen.width;
		altura = Screen.height;
		
		ratio = largura/altura;
		
		if (ratio < 1.5f)
		{
			// For example, at 1024x768 the ratio is 1.33, so the view becomes 1024x682.7, starting
			// 42.7 pixels from the bottom.
			if(Mathf.Abs(ratio - 1.5f) > 0.01f)
				Camera.main.pixelRect = new Rect(0,(altura - (largura / 1.5f)) / 2, largura, largura / 1.5f);
		}
	}
}
