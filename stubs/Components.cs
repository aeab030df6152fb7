// Stand-in for UnityEngine's components and assets (Sprite, AudioClip, SpriteRenderer, Collider2D,
// Animator, AudioSource), Resources and PlayerPrefs. Art and sound are blank placeholders named by
// their path; nothing is drawn or heard: sounds are printed, animator states recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public string sortingLayerName = "Default";
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		float clock;
		bool ended;
		readonly Dictionary<string, (float length, Action end)> clips = new Dictionary<string, (float, Action)>();

		// The state last played (not Unity API: the host shows it).
		public string state { get; private set; }

		// Not Unity API: gives a clip a length and the action that its animation event runs at its end.
		public void AddClip(string stateName, float length, Action end)
		{
			clips[stateName] = (length, end);
		}

		public void Play(string stateName)
		{
			state = stateName;
			clock = 0;
			ended = false;
		}

		internal void Tick(float deltaTime)
		{
			clock += deltaTime * speed;
			if (!ended && state != null && clips.TryGetValue(state, out var clip) && clock >= clip.length - 1e-4f)
			{
				ended = true;
				clip.end();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		public void PlayOneShot(AudioClip shot)
		{
			Engine.Print("sound " + shot.name);
		}

		public void Play()
		{
			playing = true;
			Engine.Print("sound " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			if (playing) Engine.Print("sound stop " + clip.name);
			playing = false;
		}
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(Sprite)) return new Sprite { name = path } as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip { name = path } as T;
			if (!Engine.Prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
			GameObject go = build();
			return go as T ?? go.GetComponent<T>();
		}
	}

	// Kept as key=value lines in a text file, so a save outlives the program.
	public static class PlayerPrefs
	{
		static string filePath = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		// Not Unity API: where the file is; tests point it at one of their own.
		public static string FilePath
		{
			get => filePath;
			set
			{
				filePath = value;
				values = null;
			}
		}

		static Dictionary<string, int> Values => values ??= File.Exists(filePath)
			? File.ReadAllLines(filePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(filePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
