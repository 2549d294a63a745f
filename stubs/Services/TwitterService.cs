// Stand-in for the Twitter plug-in (not rebuilt): a status always goes out; it is logged and kept in
// Posts for tests.
using System.Collections.Generic;
using UnityEngine;

public static class TwitterService
{
	static TwitterService() { UnityEngine.Host.Resetting += Reset; }

	public static readonly List<string> Posts = new List<string>();

	public static bool Post(string status)
	{
		Posts.Add(status);
		Debug.Log("Twitter: " + status);
		return true;
	}

	public static void Reset() => Posts.Clear();
}
