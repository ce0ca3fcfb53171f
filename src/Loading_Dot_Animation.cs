/*
 * Stores PanelNumber 0 and immediately loads MainMenu onto its loading panel.
 */
using UnityEngine;

public class Loading_Dot_Animation : MonoBehaviour {
	Vector3 TempPos;
	bool First=true,Second,Third;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("PanelNumber",0);
		
		Application.LoadLevel("MainMenu");
	}
}
