using UnityEngine;

/// <summary>
/// Tints once at Start. Red wins if both are set, and with neither the material is left as is.
/// Using .material gives this renderer its own material copy.
/// </summary>
public class ChangingMeshBackLight_Color : MonoBehaviour {
	public bool Red;
	public bool Yellow;
	// Use this for initialization
	void Start () {
		if(Red == true)
		{
			this.GetComponent<MeshRenderer>().material.color = Color.red;
		}
		else if(Yellow == true)
		{
		
			this.GetComponent<MeshRenderer>().material.color = Color.yellow;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
