using UnityEngine;

/// <summary>
/// Pause popup button. DirectionFlag picks the action on release, and flag 1 only closes the popup.
/// </summary>
public class HandlerPauseGame : MonoBehaviour
{
	/// 0 - Sair para o Menu
	/// 1 - Retornar ao Jogo 
	/// 2 - Sair para o Menu
	/// 3 - Liga/Desliga o som
	/// 4 - Reiniciar o nivel
	/// ... Outros
	public int DirectionFlag = 0;
	
	public string SceneToLoad;
	
	public Material MaterialSelected;
	public Material MaterialUnselected;
	private GameObject canvasPauseMenuObj;
	private GameObject mainPanelObj;
	
	public int NiveisOrdenados;
	
	/// <summary>
	/// Runs once, so the English suffix is added at most once per button.
	/// </summary>
	void Start ()
	{
		renderer.material = MaterialUnselected;
		
		//Inicializando variaveis
		canvasPauseMenuObj = gameObject.transform.parent.gameObject;
		mainPanelObj = gameObject.transform.parent.gameObject;
		
		#region NIVEIS ORDENADOS
		// se = 1, o jogo chama as fases em inglês
        if (NiveisOrdenados == 1)
		{
            #region Check ScenesToLoad
            // inicio popup pause
            if (DirectionFlag == 1 || DirectionFlag == 2)
            {
                // The first number in the name is read; a name with no digit reads as 0.
                string levelNumber = "0" + System.Text.RegularExpressions.Regex.Match(SceneToLoad, @"\d+").Value;
                // The listed levels, for flags 1 and 2 only, get the scene name with "En"
                // appended.
                if (int.Parse(levelNumber) == 1 || int.Parse(levelNumber) == 3
                  || int.Parse(levelNumber) == 5 || int.Parse(levelNumber) == 6
                    || int.Parse(levelNumber) == 7)
                    SceneToLoad = SceneToLoad +"En";
                else
                    SceneToLoad = SceneToLoad +"";
            }
            #endregion
        }
		#endregion
	}
	
	/// <summary>
	/// CustomMouseDown, CustomMouseUp and CustomMouseOut arrive by SendMessage from
	/// MouseInputDirecter.
	/// </summary>
	void CustomMouseDown()
	{
		renderer.material = MaterialSelected;
	}
	
	//Abandonando o jogo
	void CustomMouseUp()
	{
		//Apagando o objeto do canvas pause
		Destroy(canvasPauseMenuObj);
		
        // Sair para o Menu
		if(DirectionFlag == 0)
	    {
			// reset para som em inglês na tela de capitulos a cada nova entrada no menu
			Preferences.GetInstance().NarraChapter = 0;
			
			// Goes through the Loading scene. Destroy above is deferred to the end of the frame,
			// so this still runs.
			Util.LoadScene(SceneToLoad);
	    }
        // Retornar ao Jogo 
		else if (DirectionFlag == 1)
		{
		}
        // Sair para o menu
        else if (DirectionFlag == 2)
        {
			// reset para som em inglês na tela de capitulos a cada nova entrada no menu
			Preferences.GetInstance().NarraChapter = 0;
			
			Util.LoadScene(SceneToLoad);
        }
		// Liga/Desliga o som
		else if(DirectionFlag == 3)
		{
			// Flips the saved sound flag, matches the audio to it and persists it at once.
			if(Preferences.GetInstance().SoundActivate)
			{
				Audio.GetInstance().Stop();
				Preferences.GetInstance().SoundActivate = false;
				Preferences.Save();
			}
			else
			{
				Preferences.GetInstance().SoundActivate = true;
				Audio.GetInstance().PlayLoopGameplay();
				Preferences.Save();
			}
		}
        // Reiniciar o nivel
        else if(DirectionFlag == 4)
        {
            // Reloads the current scene directly, without the Loading scene.
            Application.LoadLevel(Application.loadedLevelName);
            
            // The reload takes effect later, so audio is restarted here when sound is on.
            if(Preferences.GetInstance().SoundActivate)
            {
                Audio.GetInstance().Play();
            }
        }
	}
	
	//Sai do botao sem ativá-lo
	void CustomMouseOut() 
	{
        // Unity's bool test is false when there is no renderer or it has been destroyed.
        if(renderer)
        {
		    renderer.material = MaterialUnselected;
        }
	}
}
