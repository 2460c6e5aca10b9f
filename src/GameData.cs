using UnityEngine;

/// <summary>
/// GameData object used to save and load data
/// This is a singleton object because it's used everywhere in the application
/// </summary>
public class GameData  
{
	/// <summary>
	/// Null until LoadDataFromXML runs, so GetInstance returns null before that.
	/// </summary>
	private static GameData instance;
	/// <summary>
	/// One entry per level, indexed by level number minus 1. Only level 1 starts unlocked.
	/// </summary>
	public Enums.LevelStates[] levelStates = { Enums.LevelStates.Unlocked_NoMedal, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, 
		Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked,
		Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked,
		Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked, Enums.LevelStates.Locked};
	/// <summary>
	/// Two slots, so valid indexes are 0 and 1.
	/// </summary>
	public bool[] achievementsStates = new bool[2];
	
	/// <summary>
    /// Return the instance running for this object
    /// </summary>
	public static GameData GetInstance()
	{
		return instance;
	}
	
	/// <summary>
    /// Loads the data from XML
    /// </summary>
	public static void LoadDataFromXML()
	{
        // Each call replaces the instance, and unsaved changes in the old one are lost.
        instance = Serializador.DeserializeGameDataFromXML();
    }
	
	/// <summary>
	/// Returns the live array, so edits go straight into the instance.
	/// </summary>
	public Enums.LevelStates[] GetLevelStates()
	{
		return levelStates;
	}
	
	public Enums.LevelStates GetLevelState(int levelNumber)
	{
		// levelNumber runs from 1 to 20. Anything outside that throws IndexOutOfRangeException.
		return levelStates[levelNumber - 1];
    }
	
	public bool GetAchievementAchieved(int achievIndex)
	{
		return achievementsStates[achievIndex];
	}
	
	public void SetAchievementAchieved(int index, bool value)
	{
		achievementsStates[index] = value;
	}
	
	public void SetLevelState(int levelNumber, Enums.LevelStates levelState)
	{
		levelStates[levelNumber - 1] = levelState;
	}
}
