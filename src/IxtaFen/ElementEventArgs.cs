/*
 * Event data naming an element by index, text and name, with an optional value. The first
 * constructor leaves value as an empty string; the second stores the value given.
 */
using System;
namespace IxtaFen
{
	public class ElementEventArgs : EventArgs
	{
		public int elementIndex;
		public string elementText;
		public string elementName;
		public object value;
		//normal constructor
		public ElementEventArgs(int elementIndex, string elementText, string text)
		{
			this.value = string.Empty;
			this.elementName = text;
			this.elementIndex = elementIndex;
			this.elementText = elementText;
		}
		//constructor with value
		public ElementEventArgs(int elementIndex, string elementText, string text, object value)
		{
			this.value = string.Empty;
			this.elementName = text;
			this.elementIndex = elementIndex;
			this.elementText = elementText;
			this.value = value;
		}
		public override string ToString()
		{
			// Doubled braces print literal braces around the fields.
			return string.Format("{{idx ={0} text = {1} name={2} value = {3}}}", new object[]
			{
				this.elementIndex,
				this.elementText,
				this.elementName,
				this.value
			});
		}
	}
}
