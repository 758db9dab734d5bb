/*
 * A name with a list of string values, and the list starts empty.
 */
using System.Collections.Generic;
using IxtaFen;
partial class TextListEntry{
	internal string Name;
	internal List<string> Values;
	internal TextListEntry(){Values=new List<string>();}
}
