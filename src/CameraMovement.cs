using UnityEngine;

public class CameraMovement : MonoBehaviour {
	/* Enum que define o nome das telas que temos*/
	public enum Telas
	{
		Abertura,
		MenuPrincipal,
		LevelSelection,
		Conquistas,
		/// <summary>
		/// TOTAL is the count of screens, not a screen itself.
		/// </summary>
		TOTAL,
	};
	/* Array que guarda as posicoes de cada tela no universo do game */
	private float[] telasPositions;
	/* Posicao atual da camera */
	private GameObject cameraAtual;
	/* Proximo alvo */
	private Telas telaAlvo;

	void Start () {
		cameraAtual = Camera.mainCamera.gameObject;
		
		telasPositions = new float[(int)Telas.TOTAL];
		for(int i = 0; i < (int)Telas.TOTAL; i++)
		{
			 // Screens sit 3 units apart on x: Abertura 0, MenuPrincipal 3, LevelSelection 6,
			 // Conquistas 9.
			 telasPositions[i]  = 3*i;
		}
	}
	
	private void RunAnimation()
	{
		animation.Play();
	}
	
	private void ChangeTela()
	{
		// Only x changes. The camera keeps its y and z.
		cameraAtual.transform.position  = new Vector3(telasPositions[(int)telaAlvo], 
		                                              cameraAtual.transform.position.y, 
		                                              cameraAtual.transform.position.z);
	}

	/* Funcao que recebe qual eh o alvo da camera */
	public void GoToTela(Telas tela)
	{
		// The target is stored before the animation starts.
		telaAlvo = tela;
		RunAnimation();
	}
}
