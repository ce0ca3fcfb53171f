using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Looks keys up in Resources/Localization.txt (header "key|English|Arabic", one key a line) for
/// currentLanguage, and shows the entry in the Text on this object if there is one.
/// </summary>
public class Localize : MonoBehaviour {
	public static string currentLanguage = "English";

	public string LocalizeText(string key)
	{
		string[] lines = Resources.Load<TextAsset>("Localization").text.Split('\n');
		int column = System.Array.IndexOf(lines[0].Trim().Split('|'), currentLanguage);
		foreach (string line in lines)
		{
			string[] entry = line.Trim().Split('|');
			if (entry[0] == key)
			{
				if (GetComponent<Text>())
				{
					GetComponent<Text>().text = entry[column];
				}
				return entry[column];
			}
		}
		return key;
	}
}
