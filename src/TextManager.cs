using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The words of the chosen language, read from the same XML language asset as TextManager1:
/// each element with a "key" attribute gives the word for that key. A key with no word comes
/// back as it is.
/// </summary>
public static class TextManager
{
	private static readonly Dictionary<string, string> _words = new Dictionary<string, string>();

	public static void LoadLanguage(string lng)
	{
		_words.Clear();
		TextAsset asset = Resources.Load(lng) as TextAsset;
		if (asset == null)
		{
			Debug.LogWarning("Language " + lng + " not found");
			return;
		}
		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.LoadXml(asset.text);
		foreach (XmlElement element in document.GetElementsByTagName("*"))
		{
			if (element.HasAttribute("key"))
			{
				_words[element.GetAttribute("key")] = element.InnerText;
			}
		}
	}

	public static string GetText(string key)
	{
		string word;
		return _words.TryGetValue(key, out word) ? word : key;
	}
}
