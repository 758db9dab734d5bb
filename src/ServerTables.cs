/*
 * Three ServerTbl subclasses, each of which registers its column layout before parsing. Each
 * header name is mapped in m_HeaderOrder to a LocalizedIndex made of a column position, a number
 * and, for money columns, a CounterKind. The raw data is then passed to InitData. Registration
 * happens inside Init itself, so the headers must be added before InitData reads the data.
 */
using System;
using System.Collections.Generic;

class HourlyIncomeTable:ServerTbl
{	
	internal override Dictionary<int, Dictionary<string, string>> Init(string data)
	{
		m_HeaderOrder.Add("level",new LocalizedIndex(0,0));
		m_HeaderOrder.Add("money_per_hour",new LocalizedIndex(1,890));
		m_HeaderOrder.Add("money1",new LocalizedIndex(2,901,CounterKind.gold));
		m_HeaderOrder.Add("money2",new LocalizedIndex(3,893,CounterKind.shrooms));
		return InitData(data);
	}	
}


class RoadChanceTable:ServerTbl
{	
	internal override Dictionary<int, Dictionary<string, string>> Init(string data)
	{
		// The raw header names are rewritten to match the _percent keys registered below. Replace
		// works on plain substrings, so input that already contains
		// "chance_to_disable_road_percent" becomes "chance_to_disable_road_percent_percent".
		data=data.Replace("chance_to_disable_road","chance_to_disable_road_percent");
		data=data.Replace("chance_to_avoid_battle","chance_to_avoid_battle_percent");
		m_HeaderOrder.Add("level",new LocalizedIndex(0,0));
		m_HeaderOrder.Add("chance_to_disable_road_percent",new LocalizedIndex(1,890));
		m_HeaderOrder.Add("chance_to_avoid_battle_percent",new LocalizedIndex(2,899));
		m_HeaderOrder.Add("money1",new LocalizedIndex(3,900,CounterKind.gold));		
		m_HeaderOrder.Add("money2",new LocalizedIndex(4,893,CounterKind.shrooms));
		return InitData(data);
	}			
}


class SavingsTable:ServerTbl
{	
	internal override Dictionary<int, Dictionary<string, string>> Init(string data)
	{			
		m_HeaderOrder.Add("level",new LocalizedIndex(0,0));
		m_HeaderOrder.Add("duration",new LocalizedIndex(1,890));
		m_HeaderOrder.Add("saves_money1_percent",new LocalizedIndex(2,901));
		m_HeaderOrder.Add("saves_money1",new LocalizedIndex(3,901));
		m_HeaderOrder.Add("money1",new LocalizedIndex(4,893,CounterKind.gold));		
		m_HeaderOrder.Add("money2",new LocalizedIndex(5,0,CounterKind.shrooms));
		return InitData(data);
	}			
}
