using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the host does: its scenes, its commands, a save file of the tests' own.
static class Game
{
	static readonly Dictionary<FieldInfo, object> regAtStart = typeof(Reg).GetFields().ToDictionary(f => f, f => copy(f.GetValue(null)));

	static object copy(object value) => value is System.Array array ? array.Clone() : value;

	// A new run of the program: Reg as it starts, the save read again from its file.
	public static void newRun()
	{
		foreach (var field in regAtStart) field.Key.SetValue(null, copy(field.Value));
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "tailor-tests-prefs.txt");
	}

	public static void start(string scene, System.Action setup = null)
	{
		newRun();
		File.Delete(PlayerPrefs.FilePath);
		Engine.Log.Clear();
		setup?.Invoke();
		load(scene);
	}

	public static void load(string scene)
	{
		Scenes.register();
		SceneManager.LoadScene(scene);
		Engine.Step();
	}

	public static void run(params string[] lines)
	{
		foreach (string line in lines) Shell.exec(line);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("error"));
	}

	public static GameObject find(string name) => GameObject.Find(name);
	public static T find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static string sprite(string name) => find<SpriteRenderer>(name).sprite?.name;
}
