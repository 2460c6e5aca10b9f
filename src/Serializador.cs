using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Writes and reads GameData as GameData.xml in the data folder.
/// </summary>
public class Serializador
{
	private static string FilePath()
	{
		return Path.Combine(Application.persistentDataPath, "GameData.xml");
	}
	
	public static void SerializeGameDataToXML(GameData gameData)
	{
		using(Stream stream = File.Create(FilePath()))
			new XmlSerializer(typeof(GameData)).Serialize(stream, gameData);
	}
	
	/// <summary>
	/// A new GameData, with only level 1 unlocked, when no file exists yet.
	/// </summary>
	public static GameData DeserializeGameDataFromXML()
	{
		if(!File.Exists(FilePath()))
			return new GameData();
		
		using(Stream stream = File.OpenRead(FilePath()))
			return (GameData) new XmlSerializer(typeof(GameData)).Deserialize(stream);
	}
}
