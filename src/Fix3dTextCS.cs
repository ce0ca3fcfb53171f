using UnityEngine;
using ArabicSupport;

/// <summary>
/// Shapes the text once at Start, so later edits are not reapplied. Needs a TextMesh on this
/// object.
/// </summary>
public class Fix3dTextCS : MonoBehaviour {

	public string text;

	public bool tashkeel = true;
	public bool hinduNumbers = true;

	// Use this for initialization
	void Start () {

		((TextMesh)this.gameObject.GetComponent (typeof(TextMesh))).text = ArabicSupport.ArabicFixer.Fix (text, tashkeel, hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
