// The console host: plays Unity's part for SwipeBash. It fills the build list with the scenes, loads scene 0,
// then takes one command a line: wait SECONDS, touch X Y, press NAME, show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Load();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// runs one command; false after quit
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "wait":
					for (int frames = (int)Math.Round(Number(words[1]) / Engine.step); frames > 0; frames--)
						Engine.Frame();
					break;
				case "touch":
					Engine.touch = new Vector3(Number(words[1]), Number(words[2]), 0);
					Engine.Frame();
					break;
				case "press":
					Button button = Engine.objects.Where(o => o.name == words[1] && o.activeInHierarchy).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
					if (button == null)
					{
						Console.WriteLine("no button " + words[1] + " in this scene");
						break;
					}
					button.onClick();
					Engine.Frame();
					break;
				case "show":
					Show();
					break;
				case "quit":
					Engine.Quit();
					return false;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("usage: wait SECONDS, touch X Y, press NAME, show, quit");
		}
		return true;
	}

	// each active object with its screen position and its sprite, text or scale
	static void Show()
	{
		Camera camera = Camera.main;
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Vector3 p = camera ? camera.WorldToScreenPoint(o.transform.position) : o.transform.position;
			string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0}, {2:0}) scale {3:0.##}", o.name, p.x, p.y, o.transform.localScale.x);
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer)
				line += (renderer is SpriteRenderer sprite ? " sprite " + sprite.sprite.name : "") + (renderer.material ? string.Format(CultureInfo.InvariantCulture, " {0} alpha {1:0.#}", renderer.material.name, renderer.material.color.a) : "") + (renderer.enabled ? "" : " hidden");
			if (o.GetComponent<Text>())
				line += " text \"" + o.GetComponent<Text>().text + "\"";
			if (o.GetComponent<TextMesh>())
				line += " text \"" + o.GetComponent<TextMesh>().text + "\"";
			if (o.GetComponent<Button>())
				line += " button";
			Console.WriteLine(line);
		}
	}
}
