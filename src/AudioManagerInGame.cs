/*
 * At scene start, switches to gameplay music when sound is on, without restarting a gameplay track
 * that is already playing.
 */
using UnityEngine;

public class AudioManagerInGame : MonoBehaviour {

	void Start () {
		if(Preferences.GetInstance().SoundActivate
		   &&
		     !Audio.GetInstance().musicGameplay.isPlaying)
			Audio.GetInstance().PlayLoopGameplay();
	
	}
}
