// Stand-in for the Facebook plug-in (not rebuilt): a post always goes out; it is logged and kept in
// Posts as "name | link | caption | description" for tests.
using System.Collections.Generic;
using UnityEngine;

public static class FacebookService
{
	static FacebookService() { UnityEngine.Host.Resetting += Reset; }

	public static readonly List<string> Posts = new List<string>();

	public static bool Post(string name, string link, string caption, string description)
	{
		string post = name + " | " + link + " | " + caption + " | " + description;
		Posts.Add(post);
		Debug.Log("Facebook: " + post);
		return true;
	}

	public static void Reset() => Posts.Clear();
}
