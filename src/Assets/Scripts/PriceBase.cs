/// <summary>
/// Turns a named price entry and its table object into the matching PriceBase subclass, which
/// exposes a PriceType through PriceTable.
/// </summary>
internal abstract class PriceBase
{
	internal abstract PriceType PriceTable { get; }

	/// <summary>
	/// A null entry counts as 0. Any other value must be a boxed int, or the unboxing cast throws
	/// InvalidCastException.
	/// </summary>
	internal static int GetValue(object o)
	{
		if (o == null)
		{
			return 0;
		}
		return (int)o;
	}

	internal static PriceBase Create(string name, object tbl)
	{
		// Names match exactly and case-sensitively, and each constructor gets tbl unchanged.
		switch (name)
		{
		case "cancel_fight_timer":
			return new CancelFightTimerPrice(tbl);
		case "skip_quest_timer":
			return new SkillQuestTimerPrice(tbl);
		case "shrooms_cave_instances":
			return new ShroomsCavePricePrice(tbl);
		case "change_skin_price":
			return new ChangeSkinPrice(tbl);
		case "guard_reward_per_unit":
			return new GuardRewardPrice(tbl);
		case "shop_new_items_price":
			return new ShopNewItemsPrice(tbl);
		case "guard_resume_price":
			return new GuardResumePrice(tbl);
		case "money2_bonus_packs":
			return new Money2BonusPacksPrice(tbl);
		case "rate_for_one_dollar":
			return new RateForOneDollarPrice(tbl);
		case "search_opponent_prices":
			return new SearchOpponentPricesPrice(tbl);
		case "money2_bonus_packs_first_pay":
			return new Money2BonusPacksFirstPayPrice(tbl);
		// An unrecognised name yields null rather than throwing, so callers must check the result.
		default:
			return null;
		}
	}
}
