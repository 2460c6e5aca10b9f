/*
 * Sound on/off toggle. Update keeps the icon in step with the saved preference each frame, and
 * release flips, applies and saves that preference.
 */
using UnityEngine;

public class ButtonSom : MonoBehaviour 
{
	public Material MaterialSoundEnabled;
	public Material MaterialSoundDisabled;

	
	// Update is called once per frame
	void Update () 
	{
		if( Preferences.GetInstance().SoundActivate )
			renderer.material = MaterialSoundEnabled;
		else
		{
			renderer.material = MaterialSoundDisabled;
			// While sound is off, both tracks are stopped on every frame.
			Audio.GetInstance().Stop();
		}
	}
	
	
	private void CustomMouseUp()
	{	
		if( Preferences.GetInstance().SoundActivate )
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
			// Turning sound back on calls Play, which starts the menu track even in a gameplay
			// scene.
			Audio.GetInstance().Play();
			Preferences.Save();
		}
	}
	
	
}
