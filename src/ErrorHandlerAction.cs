/*
 * Handles a server error table. The constructor clears a fixed set of loading flags and named
 * locks, reads errorID and an optional user_id, keeps the handler and shows the error dialog.
 * GetErrorTextId maps an error code to a text id and fills placeholder values. For several fight
 * errors it also notifies the handler with a StateHolder carrying a code. Unknown codes give -1.
 * OnClose goes back for BackEx and otherwise passes the button to DialogController.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


using IxtaFen;

internal partial class ErrorHandlerAction : Action
{
	private int errorId;

	private int userId;

	private System.EventHandler callback;

	private bool isDialogOpen;

	internal ErrorHandlerAction(Dictionary<string, object> table, System.EventHandler e)
	{
		ElementBase.NamedLocks.Remove("PacketShroomsMiningStart");
		World.Instance.GameStateHolder.SetLoading("PacketShroomsMiningStart", false);
		World.Instance.GameStateHolder.SetLoading("CreateHero", false);
		World.Instance.GameStateHolder.SetLoading("EatShroom", false);
		ElementBase.NamedLocks.Remove("EatShroom");
		ElementBase.NamedLocks.Remove("CreateHero");
		ElementBase.NamedLocks.Remove("RANDOM_CLICK");
        World.Instance.GameStateHolder.SetLoading("TUTORIAL_SLOTMACHINE", false);
        World.Instance.GameStateHolder.SetLoading("BUY_AND_USE_BOOST", false);

		// The ServerHandler lock is removed before the lock log, so the log shows the state after
		// these removals.
		ElementBase.NamedLocks.Remove("ServerHandler");
		if (World.UseDebugLog)
		{
			ElementBase.NamedLocks.LogLocks();
		}
		World.Instance.GameStateHolder.SetLoading("ApplyTranzaction", false);
		ElementBase.NamedLocks.Remove("ApplyTranzaction");
		// errorID must be present and boxed as int, or the lookup or cast throws. userId stays 0
		// when user_id is absent.
		errorId = (int)table["errorID"];
		if (table.ContainsKey("user_id"))
		{
			userId = (int)table["user_id"];
		}
		callback = e;
		ShowErrorDialog(table);
	}

	/// <summary>
	/// Marks the dialog closed first and always reports the close as handled.
	/// </summary>
	private bool OnClose(object sender, DialogButton e)
	{
		isDialogOpen = false;
		if (e == DialogButton.BackEx)

			World.GoBack();

		else

			DialogController.HandleButtonClick(e, null);

		return true;
	}

	/// <summary>
	/// dic is filled for the chosen text's placeholders; table supplies extra server values.
	/// </summary>
	private int GetErrorTextId(int m_ErrorID, ref Dictionary<string, object> dic, Dictionary<string, object> table)
	{
		switch ((ServerErrorCode)m_ErrorID)
		{
		case ServerErrorCode.GLOBAL_IN_ACTIVITY:
			return 0;
		case ServerErrorCode.AUTHORIZATION_LOGIN_IS_BUSY:
			return 59;
		case ServerErrorCode.AUTHORIZATION_LOGIN_IS_TOO_SHORT:
			return 59;
		case ServerErrorCode.AUTHORIZATION_LOGIN_IS_TOO_LONG:
			return 59;
		case ServerErrorCode.ACTIVITY_QUEST_NOT_ENOUGH_ENERGY:
			return 35;
		case ServerErrorCode.AUTHORIZATION_PLAYING_FROM_OTHER_DEVICE:
			return 135;
		case ServerErrorCode.GUARD_USE_TIME_MORE_THAN_AVAILABLE:
		{
            GuardResumePrice price = (GuardResumePrice)PriceTable.GetPrice(PriceType.guard_resume_price);

			// These defaults apply when the server omits a field: guard_max_time 8 and time_left
			// 0. With max 8 and 3 left, value is 5 and time_left is 3. The count key carries the
			// resume price from cost_[1], not the local count.
			int count = 8;
			int value = 0;
			if (table.ContainsKey("guard_max_time"))
			{
				count = (int)table["guard_max_time"];
			}
			if (table.ContainsKey("time_left"))
			{
				value = (int)table["time_left"];
			}
			dic.Add("count", price.cost_[1].ToString());
			dic.Add("value", (count - value).ToString());
			dic.Add("time_left", value.ToString());
			return 80;
		}
		case ServerErrorCode.AUTHORIZATION_LOGIN_CONTAINS_SPECIAL_SYMBOLS:
			return 87;
		case ServerErrorCode.SHOP_THING_CANT_USE:
			return 16;
		case ServerErrorCode.AUTHORIZATION_USER_NOT_EXISTS:
			return 136;
		case ServerErrorCode.AUTHORIZATION_MAIL_NOT_VALID:
			return 137;
		case ServerErrorCode.FIGHT_NOT_ENOUGH_HEALTH:
			// The handler is notified before the text is chosen. The player's own user id decides
			// between the two texts, so m_UserID must parse as an int or Parse throws.
			if (callback != null)
			{
				StateHolder pac_ = new StateHolder();
				pac_.Code = 13002;
				callback(pac_, null);
			}
			int num = int.Parse(World.Instance.Player.m_UserID);
			if (num == userId)
			{
				return 89;
			}
			return 92;
		case ServerErrorCode.FIGHT_OPPONENT_AVOIDED_BATTLE:
			if (callback != null)
			{
				StateHolder pac__ = new StateHolder();
				pac__.Code = 13002;
				callback(pac__, null);
			}
			return 116;
		case ServerErrorCode.SHOP_NOT_ENOUGH_SPACE_FOR_ITEMS:
			return 48;
		case ServerErrorCode.SHOP_NOT_ENOUGH_SPACE_FOR_POTIONS:
			return 48;
		case ServerErrorCode.FIGHT_OPPONENT_IS_TOO_WEAK:
			if (callback != null)
			{
				StateHolder pac___ = new StateHolder();
				pac___.Code = 13005;
				callback(pac___, null);
			}
			// The level shown is the player level minus 5; level 12 gives "<7". The too-strong
			// case below uses the same minus-5 value with ">".
			dic.Add("level", "<" + (World.Instance.Player.GetLevel() - 5).ToString());
			return 119;
		case ServerErrorCode.FIGHT_OPPONENT_IS_TOO_STRONG:
			if (callback != null)
			{
				StateHolder pac___2 = new StateHolder();
				pac___2.Code = 13006;
				callback(pac___2, null);
			}
			dic.Add("level", ">" + (World.Instance.Player.GetLevel() - 5).ToString());
			return 120;
		case ServerErrorCode.FIGHT_OPPONENT_WAIT_1_HOUR:
			if (callback != null)
			{
				StateHolder pac___3 = new StateHolder();
				pac___3.Code = 13007;
				callback(pac___3, null);
			}
			return 122;
		case ServerErrorCode.ACTIVITY_QUEST_NOT_ENOUGH_HEALTH:
			return 126;
		case ServerErrorCode.ACTIVITY_SHROOMS_CAVE_LOW_LEVEL:
			return 132;
		default:
			return -1;
		}
	}
}
