/*
 * Sets the attached UI Text through ArabicFixer.Fix. Without ConvertNumber it shapes the inspector
 * string. With ConvertNumber it reshapes the Text's current contents, only while
 * Localize.currentLanguage is "Arabic".
 */
using UnityEngine;
using ArabicSupport;
using UnityEngine.UI;

public class FixGUITextCS : MonoBehaviour {

	public string text;
	public bool ConvertNumber;
	public bool tashkeel = true;
	public bool hinduNumbers = true;

	// Use this for initialization
	void Start () {
		if (ConvertNumber == false) {
			((Text)this.gameObject.GetComponent(typeof(Text))).text = ArabicSupport.ArabicFixer.Fix(text, tashkeel, hinduNumbers);
		}
		else
			ConvertNumberFunc ();
	}
	void ConvertNumberFunc()
	{
		// For any other language the Text keeps its contents unchanged.
		if (Localize.currentLanguage == "Arabic") {
				((Text)this.gameObject.GetComponent(typeof(Text))).text = ArabicSupport.ArabicFixer.Fix(GetComponent<UnityEngine.UI.Text> ().text, tashkeel, hinduNumbers);
			
		}
		
	}
}
