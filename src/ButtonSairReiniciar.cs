/*
 * Button with press feedback. On release it either reloads the current scene or, when SceneToLoad
 * is non-empty, instantiates the PopupPause prefab.
 */
using UnityEngine;

public class ButtonSairReiniciar : MonoBehaviour 
{
	public Material materialSelected;
	public Material materialUnselected;
	public bool LoadSelf;
	public string SceneToLoad;
	public GameObject PopupPause;
	public GameObject MouseHandler;
	public GameObject MouseInput;
	public GameObject Scene;
	void Start () 
	{
		renderer.material = materialUnselected;
		// Each of the three named objects must exist; Find returns null otherwise and reading
		// .gameObject throws.
		MouseHandler = GameObject.Find ("MouseHandler").gameObject;
		MouseInput = GameObject.Find ("MouseInputDirecter").gameObject;
		Scene = GameObject.Find ("SceneController").gameObject;
	}
	
	private void CustomMouseDown()
	{
		renderer.material = materialSelected;
	}
	
	private void CustomMouseUp()
	{	
		renderer.material = materialUnselected;
		
		if(LoadSelf)
			Util.LoadScene(Application.loadedLevelName);
		else if( !SceneToLoad.Equals(string.Empty) )
		{
			// SceneToLoad only selects this branch; that scene itself is not loaded here.
			GameObject.Instantiate( PopupPause );
		}
	}
	
	private void CustomMouseOut()
	{
		renderer.material = materialUnselected;
	}
}
