using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using IxtaFen;
using UnityEngine;
using Xunit;

// The stand-in's player loop fresh, over the repository's Resources, with the player's settings of a first run
// but music off (the project ships no music).
public abstract class LoopTest : IDisposable
{
	/// <summary>
	/// The loop, locks and dialogs are statics, so each test starts from them cleared whatever the
	/// test before left.
	/// </summary>
	protected LoopTest()
	{
		PlayerLoop.Shutdown();
		PlayerLoop.Clear();
		ElementBase.NamedLocks.Clear();
		ScreenBase.DialogList.Clear();
		// dataPath is found from this source file's location, so Resources load whatever the
		// working directory is.
		Application.dataPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Here()), "../../src/Assets"));
		PlayerPrefs.SetInt("isEnableTooltips", 1);
		PlayerPrefs.SetInt("isEnableMusic", 0);
		// The one picture the start skin names (ButtonHelp's) loads through the download cache, which runs on World:
		// a test without World has it in the cache already.
		ResourceCache.CacheObject(new Texture2D(64, 64) { name = "button_help" }, false);
		// The start's skin, as the game has it until its packs are read (a test before may have read them): a button's
		// click sound then loads from the resources, without World.
		StyleSkinManager.bUseStartGameSkin = true;
	}

	public void Dispose()
	{
		// Clears the same statics and the dragged item, so even a failed test leaves nothing for
		// the next.
		InventoryManager.DraggedItem = null;
		PlayerLoop.Shutdown();
		PlayerLoop.Clear();
		ElementBase.NamedLocks.Clear();
		ScreenBase.DialogList.Clear();
	}

	/// <summary>
	/// CallerFilePath supplies the path of this source file.
	/// </summary>
	static string Here([CallerFilePath] string path = null) { return path; }
}

// The game's scene as Unity loads it (the host's GameScene: camera, "world" with World and ServerHandler), started
// by one frame; and an answer reaching ServerHandler as it does once the request is done.
public abstract class SceneTest : LoopTest
{
	protected SceneTest()
	{
		GameScene.Build();
		PlayerLoop.Frame();
	}

	protected static PlayerData Player { get { return World.Instance.Player; } }

	// The body of the answer to packet p, as ServerHandler takes it once the request is done.
	internal static void Answer(Packet p, string body, EventHandler handler = null)
	{
		ServerHandler sh = World.Instance.GetComponent<ServerHandler>();
		const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
		// ParseServerIncMsgEx reads the last packet and the handler stored under the packet's ID.
		// These members are private, hence reflection, and renaming them breaks every answer test.
		p.Init();
		typeof(ServerHandler).GetField("sp_last_packet", f).SetValue(sh, p);
		((Dictionary<long, EventHandler>)typeof(ServerHandler).GetField("event_packet_table", f).GetValue(sh))[p.GetID()] = handler;
		try { typeof(ServerHandler).GetMethod("ParseServerIncMsgEx", f).Invoke(sh, new object[] { body }); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}
}

public class ServerAnswerTests : SceneTest
{
	// The sender's handler goes to the answer keys its packet's model names (and to none other); an answer
	// key the client has no action for is passed over; "exit" and an empty vars list just call the handler.
	[Fact]
	public void HandlerGoesToTheKeysThePacketsModelNames()
	{
		List<object> senders = new List<object>();
		EventHandler h = delegate(object s, EventArgs e) { senders.Add(s); };

		Answer(new CheckNameRequest("Bob"), "{\"type\":\"ok\",\"vars\":{\"no_such_key\":[1],\"user_exists\":true}}", h);
		// no_such_key is passed over, and only user_exists reaches the handler, with its value
		// true.
		Assert.Equal(new object[] { true }, senders);

		Answer(new ResetPasswordPacket("a@b.c"), "{\"vars\":{\"user_exists\":false}}", h);
		// ResetPasswordPacket's model does not name user_exists, so the handler is not called.
		Assert.Single(senders);

		Answer(new ResetPasswordPacket("a@b.c"), "{\"vars\":{\"sent\":true,\"sent2\":1}}", h);
		Assert.Equal(new object[] { true, true }, senders);

		Answer(new DeleteAccountPacket(), "exit", h);
		Answer(new UserEventsPacket(), "{\"vars\":[]}", h);
		// exit and an empty vars list call the handler with a null sender.
		Assert.Equal(new object[] { true, true, null, null }, senders);
	}

	// Top-level keys run with their own tables: current_user's inner user table goes to the player, an object key
	// to its action with the handler when the model names it, users_online to the level shown; "type", "time" and a
	// key with no action change nothing.
	[Fact]
	public void TopLevelKeysRunWithTheirOwnTables()
	{
		List<object> senders = new List<object>();
		Answer(new BuildingBuyPacket("wall"), "{\"type\":\"x\",\"time\":100,\"users_online\":12,\"current_user\":{\"user\":{\"money1\":77}},"
			+ "\"no_such_key\":{\"a\":1},\"userbuilding\":{\"userbuilding\":\"wall\",\"level\":2}}", delegate(object s, EventArgs e) { senders.Add(s); });
		Assert.Equal(77, Player.GetGold());
		Assert.Equal(12, World.currentLevelValue());
		// Only userbuilding reaches the handler, with its own inner table.
		Assert.Equal(2, ((Dictionary<string, object>)Assert.Single(senders))["level"]);
	}

	// errorID goes to ErrorHandlerAction whatever the model: the fight search's handler hears the refusal's code,
	// the locks the request held are let go, and the error's dialog opens.
	[Fact]
	public void ErrorIdReachesTheErrorHandler()
	{
		List<int> codes = new List<int>();
		ElementBase.NamedLocks.Add("EatShroom", 1);
		Answer(new FindOpponentPacket(SearchType.random, ""), "{\"vars\":{\"errorID\":13006}}", delegate(object s, EventArgs e) { codes.Add(((StateHolder)s).Code); });
		Assert.Equal(new[] { 13006 }, codes);
		// The lock taken before the request is let go by the error.
		Assert.False(ElementBase.NamedLocks.Lock);
		// The dialog shows only after a frame, hence the frame before the check.
		PlayerLoop.Frame();
		Assert.True(ScreenBase.DialogList.ContainsKey(120));

		Answer(new BuyItemsPacket(new List<Item>()), "{\"vars\":{\"errorID\":12002}}", delegate(object s, EventArgs e) { codes.Add(-1); });
		PlayerLoop.Frame();
		// The buy's handler is not called for this error, and only its dialog opens.
		Assert.Single(codes);
		Assert.True(ScreenBase.DialogList.ContainsKey(48));
	}
}
