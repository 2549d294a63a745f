// Stand-in for the audio toolkit's AudioController (static calls by audio item / category name).
// No sound device: it keeps what plays and the volumes in static state and logs nothing.
// Music: one at a time, playing until another replaces it. A sound (Play) counts as playing during
// the frame it started. Category volumes and the global volume are 1 until set. Host.Reset (or
// Reset) clears it all.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	static readonly Dictionary<string, float> s_categoryVolumes = new Dictionary<string, float>();
	static readonly Dictionary<string, int> s_soundFrames = new Dictionary<string, int>();
	static float s_globalVolume = 1f;

	// Every name passed to Play or PlayMusic, in order (for tests and the host).
	public static readonly List<string> Played = new List<string>();
	public static string CurrentMusic { get; private set; }

	static AudioController() { Host.Resetting += Reset; }

	public static void Play(string name)
	{
		s_soundFrames[name] = Time.frameCount;
		Played.Add(name);
	}

	public static void PlayMusic(string name)
	{
		CurrentMusic = name;
		Played.Add(name);
	}

	public static bool IsPlaying(string name) =>
		name == CurrentMusic || (s_soundFrames.TryGetValue(name, out int frame) && frame == Time.frameCount);

	public static void SetCategoryVolume(string category, float volume) => s_categoryVolumes[category] = volume;

	public static float GetCategoryVolume(string category) =>
		s_categoryVolumes.TryGetValue(category, out float v) ? v : 1f;

	public static void SetGlobalVolume(float volume) => s_globalVolume = volume;

	public static float GetGlobalVolume() => s_globalVolume;

	public static void Reset()
	{
		s_categoryVolumes.Clear();
		s_soundFrames.Clear();
		s_globalVolume = 1f;
		Played.Clear();
		CurrentMusic = null;
	}
}
