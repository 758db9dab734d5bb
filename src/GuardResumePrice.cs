/*
 * Price entry for resuming a guard, read from the "price" sub-dictionary. Slot 0 holds money1 and
 * slot 1 holds money2.
 */
using System.Collections.Generic;
using UnityEngine;
using IxtaFen;

class GuardResumePrice : PriceBase
{
    public int[] cost_;
    internal GuardResumePrice(object o)
    {
        // Both slots start at 0, so a currency missing from "price" costs nothing.
        cost_ = new int[2];
        Dictionary<string, object> main = (Dictionary<string, object>)o;
        // Throws if "price" is missing or is not a string/object dictionary.
        Dictionary<string, object> price = (Dictionary<string, object>)main["price"];
        if (price.ContainsKey("money1"))
        {
            cost_[0] = PriceBase.GetValue(price["money1"]);
        }

        if (price.ContainsKey("money2"))
        {
            cost_[1] = PriceBase.GetValue(price["money2"]);
        }
    }

    internal override PriceType PriceTable
    {
        get
        {
            return PriceType.guard_resume_price;
        }
    }
}
