using UnityEngine;
using ArabicSupport;

/// <summary>
/// Shows the raw string above its ArabicFixer.Fix form, with tashkeel and Hindu numbers both off.
/// Needs a GUIText here.
/// </summary>
public class SetArabicTextExample : MonoBehaviour {

	public string text;
	
	// Use this for initialization
	void Start () {
		((GUIText)this.gameObject.GetComponent(typeof(GUIText))).text = 
			"This sentence (wrong display):\n" + text + "\n\n" + 
			"Will appear correctly as:\n" + ArabicSupport.ArabicFixer.Fix(text, false, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
