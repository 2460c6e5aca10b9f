/*
 * Persistent music player with a menu track and a gameplay track. One instance survives scene
 * loads. Play and PlayLoopGameplay switch tracks only while sound is enabled, and Stop silences
 * both tracks regardless.
 */
using UnityEngine;
[RequireComponent(typeof(AudioSource))]
public class Audio : MonoBehaviour {

	private static Audio instance;
	public AudioSource music;
	public AudioSource musicGameplay;
	
	private void Awake()
	{
		// A later copy destroys its own GameObject, which leaves the first instance registered and
		// playing.
		if(instance!=null){
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(this);
		instance = this;
		Play ();
	}
	
	public static Audio GetInstance()
	{
		return instance;
	}
	
	public void Play()
	{
		if(Preferences.GetInstance().SoundActivate){
			musicGameplay.Stop();
			music.Play();
		}
	}
	
	
	public void PlayLoopGameplay()
	{
		if(Preferences.GetInstance().SoundActivate){
			music.Stop();
			musicGameplay.Play();
		}
	}
	
	public void Stop()
	{
		if(music.isPlaying)
			music.Stop();
		
		if( musicGameplay.isPlaying)
			musicGameplay.Stop();
	}
}
