// The host's part: what Unity does before the game's code runs. It builds the objects the game's scene holds
// (the main camera and the GameObject "world" with World and ServerHandler), runs the player loop, and takes
// commands from standard input, one a line:
//   frames N | screen | click TEXT | click X Y | type TEXT | key NAME | quit
// `--server URL` first points the game at that server (Resources/config.bytes, written by HostConfig.SaveForGame);
// `--data DIR` gives the game another data folder (Application.dataPath), whose Resources come before the shipped ones.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int d = Array.IndexOf(args, "--data");
		if (d >= 0 && d + 1 < args.Length) {
			Application.dataPath = System.IO.Path.GetFullPath(args[d + 1]);
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.dataPath, "Resources"));
		}
		int i = Array.IndexOf(args, "--server");
		if (i >= 0 && i + 1 < args.Length) GameScene.SetServer(args[i + 1]);
		GameScene.Build();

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
			case "type":
				PlayerLoop.Type(arg);
				Settle();
				break;
			case "key":
				if (!PlayerLoop.Key(arg)) Console.WriteLine("no key '" + arg + "'");
				Settle();
				break;
			case "quit":
				PlayerLoop.Shutdown();
				Report(true);
				return 0;
			default:
				Console.WriteLine("commands: frames N | screen | click TEXT | click X Y | type TEXT | key NAME | quit");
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
		if (withScreen) Console.WriteLine("screen: " + World.GetCurrentScreenId());
	}
}
