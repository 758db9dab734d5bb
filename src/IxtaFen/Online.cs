/*
 * Shows the players who are online, eight rows to a page, asking the server for one page at a
 * time. Init builds the canvas and asks for page 0. Each reply goes to OnUsers, which drops the
 * previous rows, builds one HTML row per player and sets the page label, slider and prev/next
 * buttons. The prev and next buttons and the slider all go through RequestPage. Clicking a row
 * opens the chat screen with that player's ChatMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	/// <summary>Who is online now, a page at a time; picking a player opens the chat to write to them.</summary>
	internal class Online : ScreenBase
	{
		private OnlineCanvas canvas;

		private int page;

		/// <summary>
		/// OnUsers works this out again from the size of each reply, so it grows only while pages
		/// come back full.
		/// </summary>
		private int pageCount = 1;

		private const int RowsPerPage = 8;

		private List<ChatMessage> users = new List<ChatMessage>();

		private List<HTMLContent> rows = new List<HTMLContent>();

		internal override ScreenId ScreenID
		{
			get
			{
				return ScreenId.online;
			}
		}

		internal override void Show(bool bShow)
		{
		}

		internal override void ShowHUD()
		{
		}

		internal override int GetStartStepTutorial(int step)
		{
			return -1;
		}

		internal override void Init(object state)
		{
			if (ScreenHandler.CurrentState == LoadState.done)
			{
				InitMusic(m_BgMusicClipName);
			}
			// The canvas is made before the first request, because OnUsers drops any reply that
			// arrives while canvas is null.
			canvas = new OnlineCanvas();
			canvas.Rect = World.BaseWindowRect;
			m_BackBtn.Rect = canvas.DesignRectTemplate.ScreenRect;
			canvas.WindowEx.TitleText = Locale.GetText(ClientTextId.BTN_INFBOARD);
			canvas.Button_prev.ClickEvent = OnPrevClick;
			canvas.Button_next.ClickEvent = OnNextClick;
			canvas.HorizontalSliderFixed.Value = 0;
			canvas.HorizontalSliderFixed.MaxValue = 0;
			RequestPage(0);
		}

		private void RequestPage(int value)
		{
			// Set before the reply arrives, so Update finds the slider equal to page again at once
			// and does not ask for the same page on every frame.
			page = value;
			ServerHandler.SendPacketWithHandler(new OnlineUsersPacket(page), OnUsers);
		}

		/// <summary>The players of the page: each with id, name and is_online (a ChatMessage). A full page means more may follow.</summary>
		private void OnUsers(object sender, System.EventArgs e)
		{
			ArrayList list = sender as ArrayList;
			if (list == null || canvas == null)
			{
				return;
			}
			// The last page's players and rows are freed before the new ones are built, so rows
			// never pile up from one page to the next.
			foreach (ChatMessage user in users)
			{
				user.Destroy();
			}
			users.Clear();
			foreach (HTMLContent row in rows)
			{
				row.Delete();
			}
			rows.Clear();
			Rect area = canvas.DesignRect.ScreenRect;
			float height = area.height / RowsPerPage;
			// For example, a reply of 8 players on page 0 gives pageCount 2 and the label "1 / 2",
			// which leaves Next enabled. A reply of 5 players gives pageCount 1 and "1 / 1".
			pageCount = list.Count >= RowsPerPage ? page + 2 : page + 1;
			foreach (object item in list)
			{
				Dictionary<string, object> tbl = (Dictionary<string, object>)item;
				ChatMessage user = new ChatMessage(tbl);
				HTMLContent content = new HTMLContent();
				content.LayoutMode = ElementBase.ElementLayoutMode.Absolute;
				// users.Count is this row's index, because the player is added only below; so row
				// 3 starts at area.y + 3 * height.
				content.Rect = new Rect(area.x, area.y + users.Count * height, area.width, height);
				content.HtmlText = user.GetTableHtml();
				content.BtnClikEvent = OnUserClick;
				content.Tag = user;
				rows.Add(content);
				users.Add(user);
			}
			canvas.LabelPage.Text = (page + 1) + " / " + pageCount;
			canvas.HorizontalSliderFixed.MaxValue = pageCount - 1;
			canvas.HorizontalSliderFixed.Value = page;
			canvas.Button_prev.IsEnabled = page > 0;
			canvas.Button_next.IsEnabled = page + 1 < pageCount;
		}

		private void OnUserClick(object sender, ElementEventArgs e)
		{
			string id = sender.ToString();
			foreach (ChatMessage user in users)
			{
				if (user.Tag == id)
				{
					World.ChangeScreen(ScreenId.chat, new ScreenState2(), user);
					return;
				}
			}
		}

		private void OnPrevClick(object sender, ElementEventArgs e)
		{
			if (page > 0)
			{
				RequestPage(page - 1);
			}
		}

		private void OnNextClick(object sender, ElementEventArgs e)
		{
			if (page + 1 < pageCount)
			{
				RequestPage(page + 1);
			}
		}

		internal override void Update()
		{
			base.Update();
			// Dragging the slider to another page asks for it, but only while
			// ElementBase.NamedLocks holds no "ServerHandler" lock.
			if (canvas != null && canvas.HorizontalSliderFixed.Value != page && !ElementBase.NamedLocks.Contains("ServerHandler"))
			{
				RequestPage(canvas.HorizontalSliderFixed.Value);
			}
		}

		internal override void Draw()
		{
			if (canvas != null)
			{
				canvas.Draw();
				// The rows are drawn after the canvas so they lie on top of it.
				foreach (HTMLContent row in rows)
				{
					row.Draw();
				}
			}
			base.Draw();
		}

		protected override void OnDestroy()
		{
			foreach (ChatMessage user in users)
			{
				user.Destroy();
			}
			foreach (HTMLContent row in rows)
			{
				row.Delete();
			}
			if (canvas != null)
			{
				canvas.Delete();
			}
		}

		public override Canvas GetScreenCanvas()
		{
			return canvas;
		}
	}
}
