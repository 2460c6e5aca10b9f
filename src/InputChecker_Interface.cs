/*
 * Handles taps on menu and level-select screens. On each left-button press it casts a ray from the
 * main camera through the pointer and chooses an action by the exact name of the first collider
 * hit. Start registers it with the scene's MouseHandler, and no events arrive without that. Drag
 * and release are required by MouseListener but do nothing.
 */
using UnityEngine;

public class InputChecker_Interface : MonoBehaviour, MouseListener
{	
	
	void MouseListener.OnLeftMouseButtonDown (Vector3 mousePosition)
	{

		Ray ray;
		RaycastHit hit;
		ray = Camera.main.ScreenPointToRay(mousePosition);
		
		// Raycast with no distance or layer limit; a miss, or a collider whose name matches none
		// below, does nothing.
		if (Physics.Raycast(ray, out hit))
		{
			// Fase1 goes through the intro scene, while Proximo loads Cenario1 directly; Fase2 to
			// Fase20 each load the scene with the same number.
			if( hit.collider.name == "Fase1")
			{
				Util.LoadScene("IntroChisto");
			}
			else if( hit.collider.name =="Proximo" )
			{
				Util.LoadScene("Cenario1");
			}
			else if( hit.collider.name == "Fase2")
			{
				Util.LoadScene("Cenario2");
			}
			else if( hit.collider.name == "Fase3")
			{
				Util.LoadScene("Cenario3");
			}
			else if( hit.collider.name == "Fase4")
			{
				Util.LoadScene("Cenario4");
			}
			else if( hit.collider.name == "Fase5")
			{
				Util.LoadScene("Cenario5");
			}
			else if( hit.collider.name == "Fase6")
			{
				Util.LoadScene("Cenario6");
			}
			else if( hit.collider.name == "Fase7")
			{
				Util.LoadScene("Cenario7");
			}
			else if( hit.collider.name == "Fase8")
			{
				Util.LoadScene("Cenario8");
			}else if( hit.collider.name == "Fase9")
			{
				Util.LoadScene("Cenario9");
			}
			else if( hit.collider.name == "Fase10")
			{
				Util.LoadScene("Cenario10");
			}
			else if( hit.collider.name == "Fase11")
			{
				Util.LoadScene("Cenario11");
			}
			else if( hit.collider.name == "Fase12")
			{
				Util.LoadScene("Cenario12");
			}
			else if( hit.collider.name == "Fase13")
			{
				Util.LoadScene("Cenario13");
			}
			else if( hit.collider.name == "Fase14")
			{
				Util.LoadScene("Cenario14");
			}
			else if( hit.collider.name == "Fase15")
			{
				Util.LoadScene("Cenario15");
			}
			else if( hit.collider.name == "Fase16")
			{
				Util.LoadScene("Cenario16");
			}
			else if( hit.collider.name == "Fase17")
			{
				Util.LoadScene("Cenario17");
			}
			else if( hit.collider.name == "Fase18")
			{
				Util.LoadScene("Cenario18");
			}
			else if( hit.collider.name == "Fase19")
			{
				Util.LoadScene("Cenario19");
			}
			else if( hit.collider.name == "Fase20")
			{
				Util.LoadScene("Cenario20");
			}
			else if(hit.collider.name == "Quit")
			{
				Application.Quit();
			}
			
			else if(hit.collider.name == "Reiniciar")
			{
				// Reloads whichever scene is currently loaded.
				Util.LoadScene(Application.loadedLevelName);
			}
			else if(hit.collider.name == "Sair")
			{
				// Sair leads to level selection here, unlike the in-game exit button, which loads
				// the menu.
				Util.LoadScene("LevelSelection");
			}
		}
		
	}

	void MouseListener.OnLeftMouseButtonDragged (Vector3 fromPosition, Vector3 toPosition)
	{
	}

	void MouseListener.OnLeftMouseButtonUp (Vector3 mousePosition)
	{
	}
	
	void Start()
	{
		MouseHandler mouseHandler = GameObject.Find("MouseHandler").GetComponent("MouseHandler") as MouseHandler;
		mouseHandler.AddMouseListener(this);
	}
	
}
