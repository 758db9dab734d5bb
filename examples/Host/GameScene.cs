// The game's scene, as Unity loads it before the game's code runs: the main camera and the GameObject "world"
// carrying World and ServerHandler, with World's serialized fields filled from the shipped data.
using System;
using System.Collections.Generic;
using IxtaFen;
using UnityEngine;

public static class GameScene
{
	// Builds the scene; World and ServerHandler wake once their serialized fields are set, as in a loaded scene.
	public static GameObject Build()
	{
		GameObject camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographic = true;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		GameObject world = new GameObject("world");
		world.SetActive(false);
		world.AddComponent<ServerHandler>();
		world.AddComponent<World>().m_ScreenCurrLastPair = ScreenPairs();
		world.SetActive(true);
		return world;
	}

	// Runs frames until the game settles: the drawing stays the same for a second (ServerHandler sends and reads
	// every half second) while no request waits for the server's answer (ServerHandler's lock) and nothing is
	// loading (World's spinner); or the game quits, or maxFrames have run.
	public static void Settle(int maxFrames = 3000)
	{
		PlayerLoop.RunUntilSettled(maxFrames, 30, () => Busy);
	}

	public static bool Busy
	{
		get { return World.Instance != null && (ElementBase.NamedLocks.Contains("ServerHandler") || World.Instance.GameStateHolder.IsVisible()); }
	}

	// Resources/ScreenCurrLastPair: one "screen;screen Back returns to" a line.
	static ScreenCurrLastPair[] ScreenPairs()
	{
		List<ScreenCurrLastPair> pairs = new List<ScreenCurrLastPair>();
		foreach (string line in ((TextAsset)Resources.Load("ScreenCurrLastPair", typeof(TextAsset))).text.Split('\n')) {
			string[] p = line.Trim().Split(';');
			if (p.Length == 2)
				pairs.Add(new ScreenCurrLastPair { m_ScreenCurr = Enum.Parse<ScreenId>(p[0]), m_ScreenLast = Enum.Parse<ScreenId>(p[1]) });
		}
		return pairs.ToArray();
	}

	// Points the game at a server: Resources/config.bytes rewritten by the game's own writer, that host active.
	public static void SetServer(string url)
	{
		HostConfig config = HostConfig.Read();
		config.m_Debug = true;
		config.Hosts = new Dictionary<string, string> { { "local", url } };
		config.ActiveHost = "local";
		config.SaveForGame();
	}
}
