// Stands in for the Unity engine: the application, saved preferences and sound.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		public static readonly List<string> openedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("open " + url);
		}

		// no scenes are written: the current scene's objects end with this frame, and a host may build the next
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.toDestroy.AddRange(Host.objects);
		}
	}

	public static class PlayerPrefs
	{
		// ints kept in memory, written by Save to a plain file and read back at the next launch
		static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		static readonly Dictionary<string, int> values = Read();

		static Dictionary<string, int> Read()
		{
			var read = new Dictionary<string, int>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('=');
					read[pair[0]] = int.Parse(pair[1]);
				}
			}
			return read;
		}

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
		public static void DeleteAll() => values.Clear();

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in values) { lines.Add(pair.Key + "=" + pair.Value); }
			File.WriteAllLines(path, lines);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		// what PlayOneShot played, so a run can see it
		public readonly List<AudioClip> played = new List<AudioClip>();
		float level = 1;
		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// orthographic: the screen point is taken as world x,y and the ray looks along z
		public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, transform.position.z), Vector3.forward);
	}
}
