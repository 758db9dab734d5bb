/*
 * Holds a rank, a label and a cost; Create always returns null.
 */
using System.Collections.Generic;

class RecordData
{
	internal int Rank;
	
	internal string Label = string.Empty;
	
	internal int Cost;
	
	static internal RecordData Create(Dictionary<string,object> tbl) 
	{
		return null;
	}
}
