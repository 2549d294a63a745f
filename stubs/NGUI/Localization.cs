// Stand-in for the NGUI plug-in's Localization: a kept-alive singleton that reads
// Resources/<Language>.txt ("key = value" lines) and answers texts by key.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null)
				{
					GameObject go = new GameObject("Localization");
					mInstance = go.AddComponent<Localization>();
					DontDestroyOnLoad(go);
				}
			}
			return mInstance;
		}
	}

	string mLanguage;
	Dictionary<string, string> mDict;

	// The loaded language, else the saved one ("Language" pref), else English.
	public string currentLanguage
	{
		get { return mLanguage ?? PlayerPrefs.GetString("Language", "English"); }
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			Load(value);
			PlayerPrefs.SetString("Language", value);
		}
	}

	// The text for key in the current language, or the key itself when it has none.
	public string Get(string key)
	{
		if (mDict == null) Load(currentLanguage);
		string v;
		return key != null && mDict.TryGetValue(key, out v) ? v : key;
	}

	void Load(string language)
	{
		mLanguage = language;
		mDict = new Dictionary<string, string>();
		string path = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", language + ".txt");
		if (!System.IO.File.Exists(path)) { Debug.LogWarning("Localization: no " + path); return; }
		foreach (string raw in System.IO.File.ReadAllLines(path))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq < 0) continue;
			mDict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
		}
	}
}
