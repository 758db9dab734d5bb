/*
 * Reads the price entry of a parsed item dictionary into cost_: money1 goes to index 0 and money2
 * to index 1, each converted by PriceBase.GetValue. A missing price entry or a missing key leaves
 * that slot at 0.
 */
using System.Collections.Generic;
using UnityEngine;

class ItemCost
{
	public int[] cost_ = new int[2];


	/// <summary>
	/// Throws NullReferenceException if o is null, and InvalidCastException if o or its price value
	/// is not a Dictionary&lt;string, object&gt;.
	/// </summary>
	internal ItemCost( object o )
	{
		Dictionary<string, object> itemDict = (Dictionary<string, object>) o;

		if ( itemDict.ContainsKey( "price" ) )
		{
			Dictionary<string, object> priceDict = (Dictionary<string, object>) itemDict[ "price" ];

			if ( priceDict.ContainsKey( "money1" ) )
			{
				cost_[ 0 ] = PriceBase.GetValue(priceDict[ "money1" ] );
			}

			if ( priceDict.ContainsKey( "money2" ) )
			{
				cost_[ 1 ] = PriceBase.GetValue(priceDict[ "money2" ] );
			}
		}
	}
}
