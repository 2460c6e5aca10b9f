/*
 * Collectable-piece popup. On start it reads the level number from the scene's SceneProperties and
 * puts the matching piece material on Letter. When released, it spawns the level-complete object
 * and destroys its own parent popup.
 */
using UnityEngine;

public class ConquistaDesbloq : MonoBehaviour
{
	public GameObject LevelCompleteObj;
	public GameObject Letter;
	
	public Material Piece1;
	public Material Piece2;
	public Material Piece3;
	public Material Piece4;
	public Material Piece5;
	public Material Piece6;
	
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	
	/// <summary>
	/// These are the level numbers that hold a collectable piece. The same values appear in
	/// ProjectileBehavior and SceneProperties, so all three sets must stay equal.
	/// </summary>
	private const int LEVEL_PIECE_1 = 8;
	private const int LEVEL_PIECE_2 = 13; 
	private const int LEVEL_PIECE_3 = 3; 
	private const int LEVEL_PIECE_4 = 11;
	private const int LEVEL_PIECE_5 = 16; 
	private const int LEVEL_PIECE_6 = 6; 
	
	
	void Start ()
	{
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = (SceneProperties) SceneController.GetComponent("SceneProperties");
		
		switch(scenePropertiesScript.LevelNumber)
		{
			case LEVEL_PIECE_1:
				Letter.renderer.material = Piece1;
				break;
			case LEVEL_PIECE_2:
				Letter.renderer.material = Piece2;
				break;
			case LEVEL_PIECE_3:
				Letter.renderer.material = Piece3;
				break;
			case LEVEL_PIECE_4:
				Letter.renderer.material = Piece4;
				break;
			case LEVEL_PIECE_5:
				Letter.renderer.material = Piece5;
				break;
			case LEVEL_PIECE_6:
				Letter.renderer.material = Piece6;
				break;
			// Any other level only logs an error, and Letter keeps whatever material it already
			// had.
			default:
				Debug.LogError("ERRO! ProjectileBehavior - Level incorreto, nao existe collectable nessa fase");
				break;
		}
	}
	
	void CustomMouseUp()
	{
		Instantiate(LevelCompleteObj);
		
		Destroy(gameObject.transform.parent.gameObject);
	}
}
