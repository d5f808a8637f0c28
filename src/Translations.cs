using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key, from Resources/translations.txt (KEY=text lines).
/// </summary>
public class Translations
{
	public static Translations _translate = new Translations();
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	public Translations()
	{
		TextAsset file = (TextAsset)Resources.Load("translations");
		foreach (string line in file.text.Split('\n'))
		{
			int split = line.IndexOf('=');
			if (split > 0)
			{
				texts[line.Substring(0, split)] = line.Substring(split + 1).Trim();
			}
		}
	}

	// The text for the key, or the key itself when there is none
	public string getTranslation(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
