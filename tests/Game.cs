using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from no saved progress, normal time and an idle joystick, in the scene it loads,
/// and plays it with the example's commands; what the game prints is kept in Output.
/// </summary>
public abstract class Game
{
	readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		StaticVariables.game_Pause = false;
		StaticVariables.settingButton = false;
		StaticVariables.isGameComplete = false;
		Engine.axes.Clear();
		Console.SetOut(output);
	}

	protected string Output { get { return output.ToString(); } }

	protected void Load(string scene)
	{
		Engine.LoadLevel(Engine.scenes.FindIndex(s => s.Key == scene));
		Engine.Frame();
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static GameObject Find(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static string Clip(string name)
	{
		return Find(name).animation.playing;
	}
}
