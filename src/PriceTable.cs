/*
 * Static registry of prices keyed by PriceType. Init builds entries with PriceBase.Create and
 * GetPrice looks them up.
 */
using System.Collections.Generic;

partial class PriceTable
{
    private static Dictionary<PriceType, PriceBase> tableElemets = new Dictionary<PriceType, PriceBase>();

    static PriceTable()
    {
    }

    /// <summary>
    /// Returns null for a missing type. A miss is reported with a stack trace unless the type is
    /// money2_bonus_packs_first_pay.
    /// </summary>
    internal static PriceBase GetPrice(PriceType tp)
    {
        if (tableElemets.ContainsKey(tp))
        {
            return tableElemets[tp];
        }
        else if (tp != PriceType.money2_bonus_packs_first_pay)
        {
            ErrorReportException.SentFormattedMSG("INVALID KEY " + tp, UnityEngine.StackTraceUtility.ExtractStackTrace());
        }
        return null;
        
    }


    /// <summary>
    /// Entries are keyed by each created object's PriceTable, not by the column name. A later
    /// column with the same type replaces an earlier one, and a null from Create is skipped.
    /// Nothing is removed, so calling Init again merges into the existing table.
    /// </summary>
    internal static void Init(Dictionary<string, object> tbl)
    {
        PriceBase tmp;
        foreach (KeyValuePair<string, object> col in tbl)
        {
            tmp = PriceBase.Create(col.Key, col.Value);
            if (tmp != null)
            {
                if (tableElemets.ContainsKey(tmp.PriceTable))
                {
                    tableElemets[tmp.PriceTable] = tmp;
                }
                else
                {
                    tableElemets.Add(tmp.PriceTable, tmp);
                }
            }
        }
    }
}
