/*
 * Holds a level's state: the active cannon, the level number, and the gold, silver and bronze try
 * budgets. Tries are spent gold first, then silver, then bronze. The medal icon and the try
 * counter change as each tier empties, and running out of bronze reloads the level through the
 * Loading scene. On start it also hides the level's piece if it was already collected.
 */
using UnityEngine;

public class SceneProperties : MonoBehaviour 
{
	public GameObject ActiveCannon;
	public GameObject SceneProjectile;
	
	public Material materialMedalha_Bronze;
	public Material materialMedalha_Silver;
	public Material materialMedalha_Gold;
	
	public int GoldTries;
	public int SilverTries;
	public int BronzeTries;
	public int LevelNumber;
	
	private TextMesh numberMesh;
	private GameObject medalObj;
	
	public bool GotLetter;
	public GameObject Piece;
	private const int LEVEL_PIECE_1 = 8;
	private const int LEVEL_PIECE_2 = 13; 
	private const int LEVEL_PIECE_3 = 3; 
	private const int LEVEL_PIECE_4 = 11;
	private const int LEVEL_PIECE_5 = 16; 
	private const int LEVEL_PIECE_6 = 6; 
	
	public GameObject[] ObjectsInScene;
	
	// Use this for initialization
	void Start ()
	{
		// This requires child objects named Number and Medal; the medal always starts as gold.
		numberMesh = (TextMesh) transform.FindChild("Number").gameObject.GetComponent("TextMesh");
		numberMesh.text = GetCurrentTryCount().ToString();
		
		medalObj = transform.FindChild("Medal").gameObject;
		medalObj.renderer.material = materialMedalha_Gold;
		
		// Only the six piece levels check a flag; any other level just logs a message.
		switch (LevelNumber)
		{
			case LEVEL_PIECE_1:
				if (Preferences.GetInstance().Piece_1)
				{
					Piece.active = false;
				}
				break;
			case LEVEL_PIECE_2:
				if (Preferences.GetInstance().Piece_2)
				{
					Piece.active = false;
				}
				break;
			case LEVEL_PIECE_3:
				if (Preferences.GetInstance().Piece_3)
				{
					Piece.active = false;
				}
				break;
			case LEVEL_PIECE_4:
				if (Preferences.GetInstance().Piece_4)
				{
					Piece.active = false;
				}
				break;
			case LEVEL_PIECE_5:
				if (Preferences.GetInstance().Piece_5)
				{
					Piece.active = false;
				}
				break;
			case LEVEL_PIECE_6:
				if (Preferences.GetInstance().Piece_6)
				{
					Piece.active = false;
				}
				break;
			default:
				Debug.Log("Level number diferente");
				break;
		}
	}
	
	
	/// <summary>
	/// For example, with Gold 1, Silver 2 and Bronze 3, the first call leaves gold at 0, switches
	/// to the silver icon, and shows a total of 5.
	/// </summary>
	public void DecreaseTryCount()
	{
		if (GoldTries > 0)
		{
			GoldTries--;
			if(GoldTries == 0)
			{
				medalObj.renderer.material = materialMedalha_Silver;
			}
		}
		else if (SilverTries > 0)
		{
			SilverTries--;
			if(SilverTries == 0)
			{
				medalObj.renderer.material = materialMedalha_Bronze;
			}
		}
		else if (BronzeTries > 0)
		{
			// When all three counts are already zero, the method only refreshes the displayed
			// count.
			BronzeTries--;
			if(BronzeTries == 0)
				Util.LoadScene(Application.loadedLevelName);
		}
		
		numberMesh.text = GetCurrentTryCount().ToString();
	}
	
	public int GetCurrentTryCount()
	{
		return GoldTries + SilverTries + BronzeTries;
	}
}
