/// <summary>
/// A price entry for the per-unit guard reward, whose cost is taken by casting the given table
/// object to int.
/// </summary>
internal class GuardRewardPrice : PriceBase
{
    public int cost;

    internal GuardRewardPrice(object tbl)
    {
        this.cost = (int) tbl;
    }

    internal override PriceType PriceTable
    {
        get
        {
            return PriceType.guard_reward_per_unit;
        }
    }
}
