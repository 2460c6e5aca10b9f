/*
 * Achievement screen: at start, each of the six piece objects is shown only if the matching piece
 * flag in the saved preferences is set.
 */
using UnityEngine;

public class ConquistasManager : MonoBehaviour {

	public GameObject Achieve_Piece_1;
	public GameObject Achieve_Piece_2;
	public GameObject Achieve_Piece_3;
	public GameObject Achieve_Piece_4;
	public GameObject Achieve_Piece_5;
	public GameObject Achieve_Piece_6;

	private Preferences prefs;

	// Use this for initialization
	void Start () {

		// Every piece field must be assigned in the inspector; an unassigned one throws when its
		// block runs.
		prefs = Preferences.GetInstance ();

		if(prefs.Piece_1) 
			Achieve_Piece_1.active = true;
		else
			Achieve_Piece_1.active = false;

		if(prefs.Piece_2) 
			Achieve_Piece_2.active = true;
		else
			Achieve_Piece_2.active = false;

		if(prefs.Piece_3) 
			Achieve_Piece_3.active = true;
		else
			Achieve_Piece_3.active = false;

		if(prefs.Piece_4) 
			Achieve_Piece_4.active = true;
		else
			Achieve_Piece_4.active = false;

		if(prefs.Piece_5) 
			Achieve_Piece_5.active = true;
		else
			Achieve_Piece_5.active = false;

		if(prefs.Piece_6) 
			Achieve_Piece_6.active = true;
		else
			Achieve_Piece_6.active = false;

	}
	
}
