// The player's part: typed commands, one a line (# starts a comment).
//   tap NAME            a touch on the object (only while its collider is on)
//   drag NAME SECONDS   press on it, move the pointer 10 px a frame, release
//   call NAME METHOD [ARG]  what a button or event does: METHOD on the object's component that has it
//   move NAME X Y       what a drag does to an object: sets its local position
//   wait SECONDS        runs the game that long
//   show                the screen as text
// NAME is an object's name (quoted where it has a space) or #N from the last show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Shell
{
	static readonly List<GameObject> shown = new List<GameObject>();

	public static void exec(string line)
	{
		line = Regex.Replace(line, @"(^|\s)#(?!\d).*$", "").Trim();
		List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
		if (words.Count == 0) return;
		Console.WriteLine("> " + line);
		try
		{
			switch (words[0])
			{
				case "tap":
					press(find(words[1]), 0);
					break;
				case "drag":
					press(find(words[1]), number(words[2]));
					break;
				case "call":
					call(find(words[1]), words[2], words.Count > 3 ? words[3] : null);
					break;
				case "move":
					find(words[1]).transform.localPosition = new Vector3(number(words[2]), number(words[3]));
					break;
				case "wait":
					Engine.Run(number(words[1]));
					break;
				case "show":
					show();
					break;
				default:
					throw new ArgumentException("unknown command " + words[0]);
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			Engine.Print("error: " + e.Message);
		}
	}

	static float number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject find(string name)
	{
		GameObject go = name.StartsWith("#") ? shown.ElementAtOrDefault(int.Parse(name.Substring(1)) - 1) : GameObject.Find(name);
		if (go == null || !go.activeInHierarchy) throw new ArgumentException("no object " + name + " on screen");
		return go;
	}

	// A tap, or a drag of that many seconds: the pointer moves 10 px a frame while pressed.
	static void press(GameObject go, float seconds)
	{
		Collider2D collider = go.GetComponent<Collider2D>();
		if (collider == null || !collider.enabled) throw new ArgumentException(go.name + " takes no touch now");
		Engine.Send(go, "OnMouseDown");
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--)
		{
			Input.mousePosition = Input.mousePosition + new Vector3(10, 0);
			Engine.Step();
		}
		Engine.Send(go, "OnMouseUp");
	}

	static void call(GameObject go, string method, string arg)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
			if (m == null) continue;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { int.TryParse(arg, out int n) ? n : arg };
			Engine.Call(() => m.Invoke(c, args));
			return;
		}
		throw new ArgumentException(go.name + " has no " + method);
	}

	static void show()
	{
		shown.Clear();
		Console.WriteLine("time " + Engine.time.ToString("0.##", CultureInfo.InvariantCulture) + "s");
		foreach (GameObject go in Engine.Objects.Where(o => o.transform.parent == null).ToList()) show(go.transform, 0);
	}

	static void show(Transform t, int depth)
	{
		GameObject go = t.gameObject;
		if (!go.activeSelf) return;
		shown.Add(go);
		string line = "#" + shown.Count + " " + new string(' ', depth * 2) + go.name + " pos " + t.localPosition + " scale " + t.localScale;
		if (t.localEulerAngles.magnitude != 0) line += " rot " + t.localEulerAngles;
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr?.sprite != null) line += " sprite " + sr.sprite.name;
		if (sr != null && sr.color.a < 1) line += " alpha " + sr.color.a.ToString("0.##", CultureInfo.InvariantCulture);
		Image image = go.GetComponent<Image>();
		if (image?.sprite != null) line += " sprite " + image.sprite.name;
		Text text = go.GetComponent<Text>();
		if (text != null) line += " text \"" + text.text + "\" alpha " + text.color.a.ToString("0.##", CultureInfo.InvariantCulture);
		Animator anim = go.GetComponent<Animator>();
		if (anim?.state != null) line += " anim " + anim.state + (anim.speed != 1 ? " speed " + anim.speed.ToString("0.##", CultureInfo.InvariantCulture) : "");
		Scrollbar scroll = go.GetComponent<Scrollbar>();
		if (scroll != null) line += " scroll " + scroll.value.ToString("0.##", CultureInfo.InvariantCulture);
		Collider2D collider = go.GetComponent<Collider2D>();
		if (collider != null && !collider.enabled) line += " (no touch)";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) show(t.GetChild(i), depth + 1);
	}
}
