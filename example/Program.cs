using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, opens the summary of the run given on the command line (distance, cherries) as the
/// level does at the end of a run, then replays standard input: tap NAME, key escape, wait SECONDS, background, foreground.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Configuration.DATA_SERVICE_URL = DataService.start();
		Prime31.FacebookService.account = new Prime31.FacebookAccount { id = "1001", name = "Example Player", email = "player@studio.example" };
		Scene.build();
		Scene.level.distancePassed = args.Length > 0 ? float.Parse(args[0]) : 75;
		Scene.level.cherries = args.Length > 1 ? int.Parse(args[1]) : 40;
		PopupManager.instance.showEndGamePopup(Scene.level, "onTryAgain", Scene.level.gameObject);
		Engine.frame();
		Engine.frame();
		show("start");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
			case "tap":
				GameObject target = GameObject.Find(words[1]);
				if (target == null)
					Console.WriteLine("no live object named " + words[1]);
				else
					Engine.tap(target);
				Engine.frame();
				break;
			case "key":
				Engine.pressKey(KeyCode.Escape);
				Engine.frame();
				break;
			case "wait":
				Engine.runSeconds(float.Parse(words[1]));
				break;
			case "background":
				Engine.pause(true);
				break;
			case "foreground":
				Engine.pause(false);
				Engine.frame();
				break;
			default:
				continue;
			}
			show(line);
		}
		Engine.quit();
		DataService.stop();
	}

	/// <summary>Prints the popup in front, the texts it shows, and the player's figures and what the data service stored.</summary>
	static void show(string command)
	{
		GameObject front = Scene.front();
		Console.WriteLine("> " + command);
		Console.WriteLine("  popup: " + (front == null ? "none" : front.name));
		if (front != null)
			foreach (string text in Scene.texts(front))
				Console.WriteLine("    " + text);
		Console.WriteLine("  cherries " + Configuration.cherries() + ", melons " + Configuration.melons() + ", level " + LevelUtils.getRealLevel()
			+ (Scene.level.loadingScreen.activeSelf ? ", loading screen shown" : "")
			+ (Application.loadedLevel != null ? ", scene asked for: " + Application.loadedLevel : "")
			+ (DataService.records.Count > 0 ? ", data service records " + DataService.records.Count : ""));
	}
}
