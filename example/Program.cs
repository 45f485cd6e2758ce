// The start: does the engine's part (scenes, frames, touches) and reads typed commands.
//   wait SECONDS        runs that much simulated time
//   click METHOD        calls a public method of that name on the live component that has it
//   touch ID [VARIANT]  touches the note button with that NodaID
// After each command it prints what changed on the screen and the lines the stand-ins printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i += 2)
		{
			if (i + 1 < args.Length && args[i] == "--data") PlayerPrefs.Folder = args[i + 1];
			else if (i + 1 < args.Length && args[i] == "--platform" && Enum.TryParse(args[i + 1], out RuntimePlatform platform)) Application.platform = platform;
			else
			{
				Console.Error.WriteLine("usage: example [--data DIR] [--platform NAME]");
				return 2;
			}
		}
		Scenes.Register();
		Application.LoadLevel("Loader");
		var screen = new ScreenView();
		screen.Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			string error = Command(words);
			if (error != null) Console.WriteLine("error: " + error);
			screen.Print();
		}
		return 0;
	}

	static string Command(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
					return "wait SECONDS";
				Engine.Run(seconds);
				return null;
			case "click":
				return words.Length == 2 ? Click(words[1]) : "click METHOD";
			case "touch":
				int variant = 0;
				if (words.Length < 2 || words.Length > 3 || !int.TryParse(words[1], out int id) || (words.Length == 3 && !int.TryParse(words[2], out variant)))
					return "touch ID [VARIANT]";
				TouchEvent nota = Live<TouchEvent>().FirstOrDefault(n => n.NodaID == id && n.variant == variant);
				if (nota == null) return "no note button " + id + (variant > 0 ? " variant " + variant : "");
				nota.GetComponent<tk2dUIItem>().Touch();
				return null;
			default:
				return "unknown command '" + words[0] + "' (wait, click, touch)";
		}
	}

	/// <summary>As a button does: the first live game component with that public method.</summary>
	static string Click(string name)
	{
		foreach (MonoBehaviour b in Live<MonoBehaviour>())
		{
			if (b.GetType().Assembly != typeof(PGEngine).Assembly) continue;
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == name);
			if (m == null) continue;
			ParameterInfo[] parameters = m.GetParameters();
			if (parameters.Any(p => !p.HasDefaultValue)) return name + " needs arguments";
			m.Invoke(b, parameters.Select(p => p.DefaultValue).ToArray());
			return null;
		}
		return "no live component has a method " + name;
	}

	static IEnumerable<T> Live<T>()
	{
		return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>());
	}
}

/// <summary>What a player would see: shown objects, their texts and the sprites that are not faded.
/// Of more than 50 siblings (the fretboard's buttons and markers) only those shown or hidden on
/// their own are listed.</summary>
public class ScreenView
{
	Dictionary<string, bool> lastShown = new Dictionary<string, bool>();
	HashSet<string> lastContent = new HashSet<string>();

	public void Print()
	{
		var shown = new Dictionary<string, bool>();
		var content = new HashSet<string>();
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			string path = Path(go);
			shown[path] = go.transform.parent != null && go.transform.parent.childCount > 50;
			foreach (TextMeshPro tm in go.GetComponents<TextMeshPro>()) content.Add(path + ": \"" + tm.text + "\"");
			foreach (tk2dSprite s in go.GetComponents<tk2dSprite>())
				if (s.color.a > 0 && s.CurrentSprite.name != null) content.Add(path + ": sprite " + s.CurrentSprite.name);
		}
		foreach (var item in shown)
			if (!lastShown.ContainsKey(item.Key) && !(item.Value && !lastShown.ContainsKey(Parent(item.Key)))) Console.WriteLine("+ " + item.Key);
		foreach (var item in lastShown)
			if (!shown.ContainsKey(item.Key) && !(item.Value && !shown.ContainsKey(Parent(item.Key)))) Console.WriteLine("- " + item.Key);
		foreach (string item in content)
			if (!lastContent.Contains(item)) Console.WriteLine("  " + item);
		lastShown = shown;
		lastContent = content;
	}

	static string Parent(string path)
	{
		return path.Substring(0, path.LastIndexOf('/'));
	}

	static string Path(GameObject go)
	{
		return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
	}
}
