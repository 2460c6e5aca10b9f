using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Saved settings, read from Preferences.xml in the data folder on first use and written by Save.
/// </summary>
public class Preferences
{
	private static Preferences instance;
	private static string loadedFrom;
	
	public bool SoundActivate = true;
	public bool Piece_1;
	public bool Piece_2;
	public bool Piece_3;
	public bool Piece_4;
	public bool Piece_5;
	public bool Piece_6;
	public int NarraChapter;
	
	private static string FilePath()
	{
		return Path.Combine(Application.persistentDataPath, "Preferences.xml");
	}
	
	/// <summary>
	/// Reads the file again only when the data folder has changed.
	/// </summary>
	public static Preferences GetInstance()
	{
		if(instance == null || loadedFrom != FilePath())
		{
			loadedFrom = FilePath();
			instance = new Preferences();
			if(File.Exists(loadedFrom))
				using(Stream stream = File.OpenRead(loadedFrom))
					instance = (Preferences) new XmlSerializer(typeof(Preferences)).Deserialize(stream);
		}
		return instance;
	}
	
	public static void Save()
	{
		Preferences preferences = GetInstance();
		using(Stream stream = File.Create(FilePath()))
			new XmlSerializer(typeof(Preferences)).Serialize(stream, preferences);
	}
}
