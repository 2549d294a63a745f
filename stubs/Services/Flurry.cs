// Stand-in for the Flurry analytics plug-in (not rebuilt): events are logged through Debug.Log as
// "Flurry: name {k=v, ...}" and kept, without the prefix, in Events for tests.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Flurry
{
	public static readonly Flurry Instance = new Flurry();
	public static readonly List<string> Events = new List<string>();

	static Flurry() { Host.Resetting += Reset; }

	public void LogEvent(string name) => Record(name);

	public void LogEventWithParameters(string name, Dictionary<string, string> parameters) =>
		Record(name + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");

	public static void Reset() => Events.Clear();

	static void Record(string text)
	{
		Events.Add(text);
		Debug.Log("Flurry: " + text);
	}
}
