// The start: builds the scenes, loads MenuScene and runs the typed commands read from standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main()
	{
		Scenes.register();
		SceneManager.LoadScene("MenuScene");
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null) Shell.exec(line);
	}
}
