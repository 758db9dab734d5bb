using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// What the client does with one key of a server answer. An action does its work when it is made;
/// Create picks the action of a key (null for a key the client does not handle).
/// </summary>
internal abstract class Action
{
	/// <summary>
	/// table is the answer's "vars" table (from_vars), whose key's value is table[key] when it holds it, or the
	/// value of a top-level key, which is the key's value itself (a top-level last_events comes as {last_events: list}).
	/// handler is the sender's, or null.
	/// </summary>
	internal static Action Create(string key, Dictionary<string, object> table, EventHandler handler, bool from_vars, Packet packet)
	{
		// Takes the key's own value only when the table holds the key and it came from vars, or
		// the key is last_events. Otherwise the whole table is passed on. For example, a top-level
		// "init" with from_vars false passes the table itself.
		object value = table.ContainsKey(key) && (from_vars || key == "last_events") ? table[key] : table;
		switch (key)
		{
		// These four keys always get the whole table, whatever value was picked above.
		case "errorID":
			return new ErrorHandlerAction(table, handler);
		case "init":
			return new ServerDataInitAction((Dictionary<string, object>)value, handler, from_vars);
		case "link":
			Dictionary<string, object> link = (Dictionary<string, object>)value;
			// All four entries must be present with exactly these types. A missing one throws
			// KeyNotFoundException, and a boxed value of another type throws InvalidCastException.
			return new TimedLinksAction((string)link["time"], (string)link["base_url"], (ArrayList)link["links"], (int)link["size"], handler);
		case "current_user":
			return new ApplyUserDataAction((Dictionary<string, object>)value, handler);
		case "user":
			return new BonusSkillsAction(table, handler, from_vars);
		case "user_items":
			return new ApplyTableAction(table, handler);
		case "opponent":
			return new OpponentLoadAction(table, handler, from_vars);
		case "player":
			return new ProfileTableAction((Dictionary<string, object>)value, handler);
		case "prices":
			return new TableInitAction((Dictionary<string, object>)value, handler);
		case "news":
		case "inf_news":
			return new NewsEventAction((Dictionary<string, object>)value, handler);
		case "init_events":
			return new EventSummaryAction((ArrayList)value, handler);
		case "last_events":
			return new GuardEventsAction((ArrayList)value, handler);
		case "user_exists":
			return new UserExistsEventAction((bool)value, handler);
		case "sent":
			return new BoolResultEventAction((bool)value, handler);
		case "name":
			return new NamePassThroughAction((string)value, handler);
		case "url":
			return new UrlPassThroughAction((string)value, handler);
		case "generated_names":
			return new NamesEventAction((ArrayList)value, handler);
		case "fight_log":
			return new FightResultAction((Dictionary<string, object>)value, handler);
		case "current_quest":
			return new GetCurrentQuestAction((Dictionary<string, object>)value, handler);
		case "facebook_user":
			return new FacebookSyncAction((Dictionary<string, object>)value, handler, from_vars);
		case "facebook_users":
			return new FacebookSyncAction2((Dictionary<string, object>)value, handler);
		case "exit":
			return new SignalAction(handler);
		case "merchant":
		case "mansion":
		case "userbuildings":
		case "userbuilding":
		case "slot_machine":
		case "slot_machine_result":
		case "bartender":
		case "market_result":
		case "price":
		case "races":
		case "race":
			return new DictionaryEventAction((Dictionary<string, object>)value, handler);
		case "events":
		case "quests":
		case "online":
		case "friends":
		case "user_friends":
		case "friends_events":
		case "news_list":
		case "chat_messages":
		case "rating_by_wins":
		case "rating_by_level":
		case "rating_by_money":
		case "guild_members":
		case "list_bundles":
			return new ArrayListEventAction((ArrayList)value, handler);
		// Keys not listed here make no action, so callers must skip a null result.
		default:
			return null;
		}
	}
}
