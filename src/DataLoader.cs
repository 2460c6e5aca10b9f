/*
 * Fills the GameData singleton from XML in Awake, so it is ready before Start methods read it.
 */
using UnityEngine;

public class DataLoader : MonoBehaviour
{
	void Awake ()
	{
		GameData.LoadDataFromXML();
	}
}
