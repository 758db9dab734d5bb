using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// The game as the host runs it: the game-server stand-in on a free port, a fresh data folder whose
// Resources/config.bytes (written by the game's HostConfig.SaveForGame) points at it (the other Resources come
// from the repository's), fresh player prefs, cache and device, the game's static state as a new process has it,
// and the scene built by the host's GameScene. Dispose ends the game (as quitting does) and the server.
public sealed class GameHarness : IDisposable
{
	public readonly GameServer Server;
	public readonly string Url;

	public GameHarness([CallerFilePath] string source = "")
	{
		// The repository's Resources are found from the current folder (the build output may be elsewhere).
		Directory.SetCurrentDirectory(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..")));
		// Clears whatever an earlier test left in the loop and the statics.
		End();
		// Port 0 lets the system pick a free port. The probe is stopped so the server can bind it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Server = new GameServer(port);
		Server.Start();
		Url = "http://127.0.0.1:" + port + "/";
		Start();
	}

	// A start of the game as a new run of the program on another device: fresh data folder, prefs and cache (or the
	// given download cache).
	void Start(string cache = null, string persistent = null, string device = null)
	{
		Application.dataPath = Fresh("data");
		Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources"));
		Application.persistentDataPath = persistent ?? Fresh("persistent");
		Application.temporaryCachePath = cache ?? Fresh("cache");
		// Prefs go in the persistent folder, so RestartSameDevice keeps them.
		PlayerPrefs.FilePath = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		SystemInfo.deviceUniqueIdentifier = device ?? Guid.NewGuid().ToString("N");
		ResetStatics(); // the game's static fields start from these folders (the download cache path among them)
		GameScene.SetServer(Url);
		GameScene.Build();
		Settle();
	}

	// Quits the game and starts it again (the server keeps its state); keepCache: the download cache stays.
	public void Restart(bool keepCache = false)
	{
		// Read before Start replaces it with a fresh folder.
		string cache = Application.temporaryCachePath;
		End();
		Start(keepCache ? cache : null);
	}

	// Quits the game and starts it again on the same device: its player prefs, cache and device id stay.
	public void RestartSameDevice()
	{
		string cache = Application.temporaryCachePath, persistent = Application.persistentDataPath, device = SystemInfo.deviceUniqueIdentifier;
		End();
		Start(cache, persistent, device);
	}

	void End()
	{
		PlayerLoop.Shutdown();
		PlayerLoop.Clear();
		ResetStatics();
	}

	// The game's static fields as a new process has them: each type's cleared and its static constructor run again
	// (called directly: the runtime runs a type initializer only once).
	static unsafe void ResetStatics()
	{
		// Open generic types are skipped, because their fields and initializers belong to the
		// constructed types.
		foreach (Type t in typeof(World).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	static string Fresh(string kind)
	{
		return Directory.CreateTempSubdirectory("angryheroes-test-" + kind).FullName;
	}

	public static ScreenId Screen
	{
		get { return World.GetCurrentScreenId(); }
	}

	// Frames until the game settles (GameScene.Settle: no change, no request out).
	public void Settle()
	{
		GameScene.Settle();
	}

	// Frames until done() holds; false after maxFrames.
	public bool RunUntil(Func<bool> done, int maxFrames = 3000)
	{
		for (int n = 0; n < maxFrames; n++) {
			if (done()) return true;
			PlayerLoop.Frame();
			// A millisecond between frames gives the server's threads time to answer.
			System.Threading.Thread.Sleep(1);
		}
		// One last check after the last frame.
		return done();
	}

	// Clicks what the last frame drew with that text, texture or style name, then lets the game settle.
	public void Click(string label)
	{
		Assert.True(PlayerLoop.Click(label), "nothing drawn as '" + label + "'");
		Settle();
	}

	public void Click(float x, float y)
	{
		PlayerLoop.Click(x, y);
		Settle();
	}

	// Presses at one point, moves to the other over a few frames and lets go there, then lets the game settle.
	public void Drag(float x0, float y0, float x1, float y1)
	{
		PlayerLoop.Drag(x0, y0, x1, y1);
		Settle();
	}

	// Drags from the centre of one drawn record to the centre of another.
	public void Drag(GuiRecord from, GuiRecord to)
	{
		Drag(from.Rect.center.x, from.Rect.center.y, to.Rect.center.x, to.Rect.center.y);
	}

	// Types into the focused field.
	public void Type(string text)
	{
		PlayerLoop.Type(text);
		Settle();
	}

	// A new player registers with that mail, makes a female hero of that name and race (elf) and reaches the village
	// (the start's notices closed).
	public void RegisterToVillage(string mail = "hero@example.com", string name = "Mira", string race = "Elves")
	{
		Click("TextFieldHero");
		Type(mail);
		Click("********");
		Type("secret1");
		Click("Done!");
		RunUntil(() => Find("Female") != null);
		CloseNotices();
		Click("Female");
		Click(race);
		Click("TextFieldHero");
		Type(name);
		Click("Next");
		Assert.Equal(ScreenId.village, Screen);
		CloseNotices();
	}

	// The login form's Sign in, with that mail and password.
	public void SignIn(string mail, string password)
	{
		Click("Sign in");
		Click("TextFieldHero");
		Type(mail);
		Click("********");
		Type(password);
		Click("OK");
	}

	// The start's notices (the mail sent, the mail to confirm: "Later", the news) are closed as they come.
	public void CloseNotices()
	{
		while (RunUntil(() => Find("OK") != null || Find("LATER") != null, 300)) Click(Find("OK") != null ? "OK" : "LATER");
	}

	public static GuiRecord Find(string label)
	{
		return PlayerLoop.Find(label);
	}

	// Whether a text of the last frame holds that part.
	public static bool Shows(string part)
	{
		return PlayerLoop.Records.Any(r => r.Text != null && r.Text.Contains(part));
	}

	// How many times the game has posted to that path of the server.
	public int Requests(string path)
	{
		// The server's threads add to this list, and the lock keeps the count from reading it
		// mid-change.
		lock (Server.Requests) return Server.Requests.Count(r => r == path);
	}

	public void Dispose()
	{
		// The game ends before its server stops.
		End();
		Server.Stop();
	}
}
