// The host's part: what Unity does before the game's code runs. It builds the objects the game's scene holds
// (the main camera and the GameObject "world" with World and ServerHandler), runs the player loop, and takes
// commands from standard input, one a line:
//   frames N | screen | click TEXT | click X Y | drag X0 Y0 X1 Y1 | drag FROM -> TO | type TEXT | key NAME | pause | quit
// (`pause`: the game goes to the background and comes back, as the player switching apps).
// `--server URL` first points the game at that server (Resources/config.bytes, written by HostConfig.SaveForGame);
// `--scene NAME` builds another scene of the game instead (Scenes: match3, match3-table, emblem, exit), `--seed N`
// makes its random numbers the same each run;
// `--data DIR` gives the game another data folder (Application.dataPath), whose Resources come before the shipped ones;
// the downloads are cached in DIR/cache (Application.temporaryCachePath), kept from one run to the next; the player
// prefs and the device id are kept in DIR/persistent (Application.persistentDataPath; without --data in
// angryheroes-persistent of the temp folder), so that the next run is the same device.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static bool s_Scene;

	static int Main(string[] args)
	{
		int d = Array.IndexOf(args, "--data");
		string persistent = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "angryheroes-persistent");
		if (d >= 0 && d + 1 < args.Length) {
			Application.dataPath = System.IO.Path.GetFullPath(args[d + 1]);
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.dataPath, "Resources"));
			Application.temporaryCachePath = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.dataPath, "cache")).FullName;
			persistent = System.IO.Path.Combine(Application.dataPath, "persistent");
		}
		// The device, the same from one run to the next: its player prefs and its id kept in its data folder.
		Application.persistentDataPath = System.IO.Directory.CreateDirectory(persistent).FullName;
		string device = System.IO.Path.Combine(persistent, "device.txt");
		if (!System.IO.File.Exists(device)) System.IO.File.WriteAllText(device, SystemInfo.deviceUniqueIdentifier);
		SystemInfo.deviceUniqueIdentifier = System.IO.File.ReadAllText(device);
		int i = Array.IndexOf(args, "--server");
		if (i >= 0 && i + 1 < args.Length) GameScene.SetServer(args[i + 1]);
		// `--android`: the game runs as on an Android device (its Java side is the stand-in's log of calls).
		if (Array.IndexOf(args, "--android") >= 0) Application.platform = RuntimePlatform.Android;
		// `--facebook ID NAME`: the Facebook account signed in on this device (the Facebook stand-in grants it when asked).
		int fb = Array.IndexOf(args, "--facebook");
		if (fb >= 0 && fb + 2 < args.Length) Facebook.SignIn(args[fb + 1], args[fb + 2], "token-" + args[fb + 1]);
		// `--seed N`: the same random numbers each run.
		int sd = Array.IndexOf(args, "--seed");
		if (sd >= 0 && sd + 1 < args.Length) UnityEngine.Random.seed = int.Parse(args[sd + 1]);
		// `--scene NAME`: another scene of the game (Scenes.Names) instead of the game's start.
		int sc = Array.IndexOf(args, "--scene");
		s_Scene = sc >= 0;
		if (sc < 0) GameScene.Build();
		else if (sc + 1 >= args.Length || !Scenes.Build(args[sc + 1])) {
			Console.WriteLine("scenes: " + string.Join(" | ", Scenes.Names));
			return 1;
		}

		bool interactive = !Console.IsInputRedirected || Console.In.Peek() >= 0;
		if (!interactive) {
			while (!PlayerLoop.QuitRequested) { PlayerLoop.Frame(); Report(false); }
			return 0;
		}
		Settle();
		Report(true);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string cmd = line.Split(' ')[0];
			string arg = line.Substring(cmd.Length).Trim();
			switch (cmd) {
			case "frames":
				PlayerLoop.RunFrames(arg.Length > 0 ? int.Parse(arg) : 1);
				break;
			case "screen":
				foreach (GuiRecord r in PlayerLoop.Records) Console.WriteLine("  " + r);
				break;
			case "click":
				string[] xy = arg.Split(' ');
				float x, y;
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					PlayerLoop.Click(x, y);
				else if (!PlayerLoop.Click(arg))
					Console.WriteLine("nothing drawn as '" + arg + "'");
				Settle();
				break;
			case "drag":
				// drag X0 Y0 X1 Y1, or drag FROM -> TO (the last-drawn records of those texts, texture or style names)
				string[] n = arg.Split(' ');
				string[] ends = arg.Split(new[] { " -> " }, StringSplitOptions.None);
				float x0, y0, x1, y1;
				if (n.Length == 4 && float.TryParse(n[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x0) && float.TryParse(n[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y0)
					&& float.TryParse(n[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x1) && float.TryParse(n[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y1))
					PlayerLoop.Drag(x0, y0, x1, y1);
				else if (ends.Length == 2 && PlayerLoop.Find(ends[0]) != null && PlayerLoop.Find(ends[1]) != null)
					PlayerLoop.Drag(PlayerLoop.Find(ends[0]).Rect.center.x, PlayerLoop.Find(ends[0]).Rect.center.y, PlayerLoop.Find(ends[1]).Rect.center.x, PlayerLoop.Find(ends[1]).Rect.center.y);
				else
					Console.WriteLine("drag X0 Y0 X1 Y1 | drag FROM -> TO");
				Settle();
				break;
			case "type":
				PlayerLoop.Type(arg);
				Settle();
				break;
			case "key":
				if (!PlayerLoop.Key(arg)) Console.WriteLine("no key '" + arg + "'");
				Settle();
				break;
			case "pause":
				PlayerLoop.Pause(true);
				PlayerLoop.RunFrames(30);
				PlayerLoop.Pause(false);
				Settle();
				break;
			case "quit":
				PlayerLoop.Shutdown();
				Report(true);
				return 0;
			default:
				Console.WriteLine("commands: frames N | screen | click TEXT | click X Y | drag X0 Y0 X1 Y1 | drag FROM -> TO | type TEXT | key NAME | pause | quit");
				continue;
			}
			Report(true);
		}
		PlayerLoop.Shutdown();
		return 0;
	}

	static void Settle() { GameScene.Settle(); }

	static void Report(bool withScreen)
	{
		foreach (string l in PlayerLoop.TakeLog()) Console.WriteLine(l);
		if (withScreen && !s_Scene) Console.WriteLine("screen: " + World.GetCurrentScreenId());
	}
}
