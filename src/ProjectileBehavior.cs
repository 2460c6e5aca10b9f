/*
 * Controls a fired projectile and ends it in one of three ways. If it stalls, it is destroyed,
 * aiming is re-enabled on the active cannon, and a try is spent. If it hits another cannon, that
 * cannon becomes active instead. If it reaches the level end, any collected piece is recorded, the
 * matching popup is shown, and medal progress is saved. The flags stop a projectile that is
 * already ending one way from also taking the other die path.
 */
using UnityEngine;

public class ProjectileBehavior : MonoBehaviour
{
	public GameObject LevelCompleteObj;
	public GameObject ConquistaDesbloq;
		
	private GameObject SceneController;
	private SceneProperties scenePropertiesScript;
	
	private bool isReactivatingCannon;
	private bool isActivatingNewCannon;
	/// <summary>
	/// This flag is public so RingOfDeathBehavior can skip spending a try for a projectile that has
	/// already reached the level end.
	/// </summary>
	public bool isEndingLevel;
	
	private int comparisonCount;
	/// <summary>
	/// Every 10 physics steps, the velocity is compared with the one saved 10 steps earlier; the
	/// first check compares against Vector3.zero.
	/// </summary>
	private int COMPARISON_VALUE = 10;
	private float COMPARISON_PRECISION = 0.1f;
	private float MAX_VELOCITY_VALUE = 0.5f;
	private Vector3 comparisonSpeedValue = Vector3.zero;
	
	private const int LEVEL_PIECE_1 = 8;
	private const int LEVEL_PIECE_2 = 13; 
	private const int LEVEL_PIECE_3 = 3; 
	private const int LEVEL_PIECE_4 = 11;
	private const int LEVEL_PIECE_5 = 16; 
	private const int LEVEL_PIECE_6 = 6;
	
	// Use this for initialization
	void Start ()
	{
		SceneController = GameObject.Find("SceneController");
		scenePropertiesScript = (SceneProperties) SceneController.GetComponent("SceneProperties");
		
		isReactivatingCannon = false;
		isActivatingNewCannon = false;
		isEndingLevel = false;
		
		//Inverte a imagem da flechinha
		transform.Rotate(new Vector3(180,0,180));
		
		animation.wrapMode = WrapMode.Loop;
		animation.Play();
	}
	
	void FixedUpdate()
	{
		comparisonCount++;
		
		if(comparisonCount == COMPARISON_VALUE)
		{
			comparisonCount = 0;
			// Stalled means both components changed by at most 0.1 in magnitude and both are under
			// 0.5. For example, x going from 0.3 to 0.35 while y goes from 0 to 0.05 ends the
			// projectile.
			if(IsApproximatelyEqual(comparisonSpeedValue.x, rigidbody.velocity.x, COMPARISON_PRECISION) && 
				IsApproximatelyEqual(comparisonSpeedValue.y, rigidbody.velocity.y, COMPARISON_PRECISION) &&
				Mathf.Abs(rigidbody.velocity.x) < MAX_VELOCITY_VALUE && Mathf.Abs(rigidbody.velocity.y) < MAX_VELOCITY_VALUE)
			{
				DieAndReactivateCannon();
			}
			
			// The sample is saved after the check, so the next check compares against this one.
			comparisonSpeedValue = rigidbody.velocity;
		}
	}
	
	public bool IsApproximatelyEqual(float a, float b, float precision)
	{
		// Absolute values are compared, so a component that flips sign, such as 0.2 to -0.2, still
		// counts as equal.
		if(Mathf.Abs(Mathf.Abs(a) - Mathf.Abs(b)) <= precision) 
			return true;
		return false;
	}
	
	void DieAndReactivateCannon()
	{
		if(!isActivatingNewCannon && !isEndingLevel)
		{
			isReactivatingCannon = true;
			
			// Destroy takes effect at the end of the frame, so the calls below still run.
			Destroy (this.gameObject);
			
			//Ativa o LineDrawer do canhao
			((LineDrawer)scenePropertiesScript.ActiveCannon.GetComponent("LineDrawer")).SetLineDrawingEnabled(true);
			// Spending a try reloads the scene once the last bronze try is used, through
			// SceneProperties.DecreaseTryCount.
			scenePropertiesScript.DecreaseTryCount();
		}
	}
	
	void DieAndActivateNewCannon (Collision collisionInfo)
	{
		if(!isReactivatingCannon && !isEndingLevel)
		{
			isActivatingNewCannon = true;
			
			// The hit cannon becomes the one that later stalls re-enable, and its own collisions
			// are ignored from then on.
			scenePropertiesScript.ActiveCannon = collisionInfo.gameObject;
			
			//Ativa o LineDrawer do canhao
			((LineDrawer)collisionInfo.gameObject.GetComponent("LineDrawer")).SetLineDrawingEnabled(true);
			
			Destroy (this.gameObject);
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Collisions with the cannon that is already active are ignored.
		if(collision.gameObject.tag == "Canhoes" && !collision.gameObject.Equals(scenePropertiesScript.ActiveCannon))
		{
			DieAndActivateNewCannon(collision);
		}
	}
	
	public void SaveProgress()
	{
		//Salvando o progresso do jogador
		//Se obteve a medalha de outro
		if(scenePropertiesScript.GoldTries > 0)
		{
			// A level state only ever moves upward: because of the enum order, a level that
			// already holds a better medal keeps it.
			if(Enums.LevelStates.Unlocked_GoldMedal > GameData.GetInstance().GetLevelState(scenePropertiesScript.LevelNumber))
			{
				GameData.GetInstance().SetLevelState(scenePropertiesScript.LevelNumber, Enums.LevelStates.Unlocked_GoldMedal);
			}
		}
		//Se obteve a medalha de prata
		else if(scenePropertiesScript.SilverTries > 0)
		{
			// For example, finishing with silver tries left on a level that already has gold
			// leaves it at gold.
			if(Enums.LevelStates.Unlocked_SilverMedal > GameData.GetInstance().GetLevelState(scenePropertiesScript.LevelNumber))
			{
				GameData.GetInstance().SetLevelState(scenePropertiesScript.LevelNumber, Enums.LevelStates.Unlocked_SilverMedal);
			}
		}
		//Se obteve a medalha de bronze
		else
		{
			// This branch records copper whenever no gold or silver tries remain.
			if(Enums.LevelStates.Unlocked_CopperMedal > GameData.GetInstance().GetLevelState(scenePropertiesScript.LevelNumber))
			{
				GameData.GetInstance().SetLevelState(scenePropertiesScript.LevelNumber, Enums.LevelStates.Unlocked_CopperMedal);
			}
		}
		
		// Unlocks the next level, if there is one, only while it is still Locked. Level numbers
		// are 1-based, and GameData subtracts one to index.
		if(scenePropertiesScript.LevelNumber < Constantes.LEVEL_QUANTITY)
		{
			if(Enums.LevelStates.Unlocked_NoMedal > GameData.GetInstance().GetLevelState(scenePropertiesScript.LevelNumber + 1))
			{
				GameData.GetInstance().SetLevelState(scenePropertiesScript.LevelNumber + 1, Enums.LevelStates.Unlocked_NoMedal);
			}
		}
		
		// The whole GameData is written to XML after each finish.
		Serializador.SerializeGameDataToXML(GameData.GetInstance());
	}
	
	void CheckAchievements()
	{
		// A collected piece sets its flag in Preferences and shows the piece popup, whose release
		// then spawns the level-complete popup. Without a piece, the level-complete popup is shown
		// directly.
		if(scenePropertiesScript.GotLetter)
		{
			switch (scenePropertiesScript.LevelNumber)
			{
			case LEVEL_PIECE_1:
				Preferences.GetInstance().Piece_1 = true;
				break;
			case LEVEL_PIECE_2:
				Preferences.GetInstance().Piece_2 = true;
				break;
			case LEVEL_PIECE_3:
				Preferences.GetInstance().Piece_3 = true;
				break;
			case LEVEL_PIECE_4:
				Preferences.GetInstance().Piece_4 = true;
				break;
			case LEVEL_PIECE_5:
				Preferences.GetInstance().Piece_5 = true;
				break;
			case LEVEL_PIECE_6:
				Preferences.GetInstance().Piece_6 = true;
				break;
			default:
				Debug.LogError("ERRO! ProjectileBehavior - Level incorreto, nao existe collectable nessa fase");
				break;
			}
			
			Instantiate(ConquistaDesbloq);
			Preferences.Save();
		}
		else	
		{
			Instantiate(LevelCompleteObj);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		// The tag is read from the root of the hit object's hierarchy, so any child of a LevelEnd
		// object triggers the finish.
		if(other.transform.root.tag.Equals("LevelEnd") && !isEndingLevel)
		{
			if(Preferences.GetInstance().SoundActivate)
				((AudioSource)GetComponent("AudioSource")).Play();
			
			// isEndingLevel is set before the checks, so the stall and cannon handlers stop acting
			// on this projectile.
			rigidbody.velocity = Vector3.zero;
			isEndingLevel = true;
			
			CheckAchievements();
			SaveProgress();
		}
	}
}
