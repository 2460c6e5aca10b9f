/*
 * Alternates the first material's main texture between two textures every three seconds, starting
 * with the first texture on the first frame.
 */
using UnityEngine;

public class SetPczinMaterial : MonoBehaviour {
	
	private const float DELAY = 3;
	public Texture textura1;
	public Texture textura2;
	private int textureIndicator;
	/// <summary>
	/// Starting at DELAY makes the first Update switch right away.
	/// </summary>
	private float pastTime = DELAY;
	
	void Update () {
		
		pastTime = pastTime + Time.deltaTime;
		
		if(pastTime >= DELAY)
		{
			if(textureIndicator == 0)
			{
				renderer.materials[0].SetTexture("_MainTex", textura1);	
				textureIndicator = 1;
			}
			else if(textureIndicator == 1)
			{
				renderer.materials[0].SetTexture("_MainTex", textura2);	
				textureIndicator = 0;
			}
			
			// Subtracting keeps the leftover time, so 3.02 becomes 0.02 and the timing does not
			// drift.
			pastTime -= DELAY;
		}
		
	}
}
