/*
 * Toggles sound when released: it flips Preferences.SoundActivate, swaps the icon material, stops
 * or starts the gameplay loop through Audio, and saves the preferences.
 */
using UnityEngine;

public class ButtonSoundInGame : MonoBehaviour 
{
	public Material MaterialSoundEnabled;
	public Material MaterialSoundDisabled;
	
	// Use this for initialization
	void Start () 
	{
		if(Preferences.GetInstance().SoundActivate)
			renderer.material = MaterialSoundEnabled;
		else
		{
			renderer.material = MaterialSoundDisabled;
			// When sound is already off at load, Audio is stopped so playback matches the saved
			// setting.
			Audio.GetInstance().Stop();
		}
	}
	
	void CustomMouseUp()
	{
		if(Preferences.GetInstance().SoundActivate)
        {
            Preferences.GetInstance().SoundActivate = false;
            renderer.material = MaterialSoundDisabled;
            Audio.GetInstance().Stop();
            Preferences.Save();
        }
        else
        {
            Preferences.GetInstance().SoundActivate = true;
            renderer.material = MaterialSoundEnabled;
            Audio.GetInstance().PlayLoopGameplay();
            Preferences.Save();
        }
	}
}
