/*
 * At scene start, switches the persistent player back to the menu track when sound is on.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	void Start () {
		if(Preferences.GetInstance().SoundActivate)
			Audio.GetInstance().Play();
		
	}
}
