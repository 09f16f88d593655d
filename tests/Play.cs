// What the tests share: fresh prefs in a file of their own, the example's scenes, and the host's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Array = UnityScript.Lang.Array;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "swipebash-" + Guid.NewGuid() + ".txt");
		Scenes.Register();
		Console.SetOut(output);
	}

	protected void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Load();
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	protected void Until(Func<bool> done)
	{
		for (int frame = 0; frame < 1000 && !done(); frame++)
			Engine.Frame();
	}

	protected void Touch(GameObject o)
	{
		Engine.touch = Camera.main.WorldToScreenPoint(o.transform.position);
		Engine.Frame();
	}

	protected GameObject Symbol(int column)
	{
		return (GameObject)((Array)game.columnArray[column])[0];
	}

	protected string Scene => Engine.scenes[Application.loadedLevel].name;

	protected Game game => Engine.Find<Game>();

	protected GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	protected string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	protected void Prefs(params (string key, int value)[] values)
	{
		foreach ((string key, int value) in values)
			PlayerPrefs.SetInt(key, value);
	}
}
