using System;
using System.Collections.Generic;
using System.Linq;
using IxtaFen;
using UnityEngine;
using Xunit;

public class CanvasTests : LoopTest
{
	// Draws in OnGUI, as a screen draws its canvases.
	class View : MonoBehaviour
	{
		internal System.Action Paint;
		void OnGUI() { Paint(); }
	}

	static void Show(System.Action paint)
	{
		new GameObject("view").AddComponent<View>().Paint = paint;
		// One frame, so the records hold what was drawn.
		PlayerLoop.Frame();
	}

	static void ClickAt(Rect r)
	{
		PlayerLoop.Click(r.center.x, r.center.y);
		PlayerLoop.RunFrames(3);
	}

	static GuiRecord Drawn(string text)
	{
		GuiRecord r = PlayerLoop.Find(text);
		Assert.True(r != null, "nothing drawn as '" + text + "'");
		return r;
	}

	static void Near(Rect expected, Rect actual)
	{
		// A hundredth of a pixel is allowed for float layout.
		Assert.True(Mathf.Abs(expected.x - actual.x) < 0.01f && Mathf.Abs(expected.y - actual.y) < 0.01f
			&& Mathf.Abs(expected.width - actual.width) < 0.01f && Mathf.Abs(expected.height - actual.height) < 0.01f, expected + " != " + actual);
	}

	// The cost table (CostTableScreen's canvas): its window fills the canvas rect and the buttons, children of the
	// window, are drawn at their percent of the window; moving the canvas moves them.
	[Fact]
	public void CanvasLaysOutItsElementsInTheParentsRect()
	{
		TableCostCanvas canvas = new TableCostCanvas();
		canvas.Rect = new Rect(112f, 144f, 800f, 480f);
		Show(canvas.Draw);
		string upgrade = Locale.GetText(ClientTextId.BTN_UPGRADE);
		// Here the window is 800 x 480. Upgrade sits 427 in (0.53375 of the width) and is 160 x
		// 48, which is a fifth of the width and a tenth of the height.
		Near(new Rect(112f + 427f, 144f + 0.8687498f * 480f, 160f, 48f), Drawn(upgrade).Rect);
		Near(new Rect(112f + 195f, 144f + 0.8687498f * 480f, 160f, 48f), Drawn(Locale.GetText(ClientTextId.BTN_BACK)).Rect);

		// The same shares at 1024 x 768: x = 0.53375 x 1024 = 546.56, and the size is 204.8 x
		// 76.8.
		canvas.Rect = new Rect(0f, 0f, 1024f, 768f);
		// Drawn again so the records show the new rect.
		PlayerLoop.Frame();
		Near(new Rect(0.53375f * 1024f, 0.8687498f * 768f, 204.8f, 76.8f), Drawn(upgrade).Rect);
	}

	// A click released inside a button reaches its ClickEvent, one outside it does not; while a named lock of
	// level above zero is held (a request the screen waits for) no click reaches it, a level 0 lock only marks a state.
	[Fact]
	public void ClickReachesTheButtonUnlessALockIsHeld()
	{
		TableCostCanvas canvas = new TableCostCanvas();
		canvas.Rect = World.BaseWindowRect;
		List<object> clicks = new List<object>();
		canvas.ButtonUp.ClickEvent = delegate(object s, ElementEventArgs e) { clicks.Add(s); };
		Show(canvas.Draw);
		// Where they are drawn: the buttons lie in the canvas's window, their ScreenRect is seen from its corner.
		Rect upgrade = Drawn(Locale.GetText(ClientTextId.BTN_UPGRADE)).Rect, back = Drawn(Locale.GetText(ClientTextId.BTN_BACK)).Rect;

		ClickAt(upgrade);
		Assert.Equal(new object[] { canvas.ButtonUp }, clicks);
		ClickAt(back);
		// The click on Back does not reach the Upgrade button's handler.
		Assert.Single(clicks);

		ElementBase.NamedLocks.Add("EatShroom", 1);
		ClickAt(upgrade);
		Assert.Single(clicks);
		// Removed first, because a held level-1 lock would block the next click too.
		ElementBase.NamedLocks.Remove("EatShroom");
		ElementBase.NamedLocks.Add("ServerHandler", 0);
		ClickAt(upgrade);
		// The level-0 lock lets this click through.
		Assert.Equal(2, clicks.Count);
	}

	// The game's markup is laid out into the parts it names. A chat line (ChatPanel): the time, the sender's name
	// as a button and the message, one after another from the left of the line; a click on the name reports the
	// sender's id. The notice layout (ServerHandler's): a picture of 17.6% x 61.3% of the content, centred between
	// two flexible spaces in the left column of 30%, the text in the right column, [pr:9] a space of 9 between its words.
	[Fact]
	public void MarkupIsLaidOutIntoItsParts()
	{
		ChatPanel chat = new ChatPanel(new Rect(100f, 100f, 698f, 349f), null, null);
		List<object> names = new List<object>();
		chat.clickHandler = delegate(object s, ElementEventArgs e) { names.Add(s); };
		chat.AddMessage(ChatScreen.messages, "12:00", "Bob", 42, string.Empty, 0, "hello all", BattleSide.self, false, false, false);
		NotOpponentCanvas notice = new NotOpponentCanvas();
		notice.HTMLContent.HtmlText = "<h>\r\n<v width=30%;>\r\n<f>\r\n<i  width=17.6%; height=61.3%; scale=StretchToFill; src=ib_notice;>\r\n<f>\r\n</v>\r\n"
			+ "<v width=70%;>\r\n<f>\r\n<t text=No opponent[pr:9]now;> \r\n<f>\r\n</v>\r\n</h>";
		Show(delegate { chat.Draw(); notice.Draw(); });

		GuiRecord name = Drawn("Bob");
		Assert.Equal("Button", name.Kind);
		// Boxes are left out, so only the line's parts remain, left to right.
		List<GuiRecord> line = PlayerLoop.Records.Where(r => r.Rect.y == name.Rect.y && r.Kind != "Box").OrderBy(r => r.Rect.x).ToList();
		Assert.Equal("12:00 Bob : hello all", string.Concat(line.Select(r => r.Text)));
		// Each part starts where the one before it ends.
		for (int i = 1; i < line.Count; i++)
			Assert.Equal(line[i - 1].Rect.xMax, line[i].Rect.x);
		ClickAt(name.Rect);
		// The sender's id 42 arrives as a string.
		Assert.Equal(new object[] { "42" }, names);

		Rect area = notice.HTMLContent.ScreenRect;
		MarkupTag picture = notice.HTMLContent.GetTegList().Find(t => t._tegType == LayoutElement.Image);
		// The picture's rect is relative to the content (x 0) and centred: y = height x (1 -
		// 0.613) / 2.
		Near(new Rect(0f, area.height * (1f - 0.613f) / 2f, area.width * 0.176f, area.height * 0.613f), picture._rect);
		// Drawn records are in screen coordinates, so the right column starts at area.x + 30% of
		// the width.
		Assert.True(Drawn("No opponent").Rect.x >= area.x + area.width * 0.3f);
		Assert.Equal(Drawn("No opponent").Rect.xMax + 9f, Drawn("now").Rect.x);
	}
}
