/*
 * Defines a menu tree node: each item holds its label, an optional GUIStyle, a click delegate and
 * an array of child items, which starts as an empty array so children can be appended straight
 * away.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Object = System.Object;

namespace IxtaFen
{
	class MenuItemBase
	{
	}
	
	public class MenuItem
	{
		public String text = String.Empty;
		public GUIStyle style = null;
		public MenuItem[] subItems = new MenuItem[0];
		public IxtaFen.ElementBase.ClickEventDelegate clickEvent;
		
		public MenuItem()
		{
			
		}
		
		public MenuItem(String text, MenuItem[] subItems, IxtaFen.ElementBase.ClickEventDelegate clickEvent)
		{
			this.text = text;
			this.subItems = subItems;
			this.clickEvent = clickEvent;
		}
		
		public MenuItem(String text, MenuItem[] subItems, IxtaFen.ElementBase.ClickEventDelegate clickEvent, GUIStyle style)
		{
			this.text = text;
			this.subItems = subItems;
			this.clickEvent = clickEvent;
			this.style = style;
		}
		
		public void AddSubitem(String text, IxtaFen.ElementBase.ClickEventDelegate clickEvent)
		{
			// Each append allocates a one-longer array and copies the old references into it, so
			// adding n children costs O(n²) copies in total; the new child's style stays null.
			MenuItem[] t = new MenuItem[subItems.Length + 1];
			subItems.CopyTo(t, 0);
			MenuItem n = new MenuItem();
			n.text = text;
			n.clickEvent += clickEvent;
			t[t.Length - 1] = n;
			subItems = t;
		}
		
		public void AddSubitem(String text, GUIStyle style, IxtaFen.ElementBase.ClickEventDelegate clickEvent)
		{
			MenuItem[] t = new MenuItem[subItems.Length + 1];
			subItems.CopyTo(t, 0);
			MenuItem n = new MenuItem();
			n.text = text;
			n.style = style;
			n.clickEvent += clickEvent;
			t[t.Length - 1] = n;
			subItems = t;
		}
		
		public void AddSubitem(MenuItem subItem)
		{
			// A null child is ignored rather than stored, unlike the other overloads, which always
			// create a new item.
			if (subItem != null)
			{
				MenuItem[] t = new MenuItem[subItems.Length + 1];
				subItems.CopyTo(t, 0);
				t[t.Length - 1] = subItem;
				subItems = t;
			}
		}
	}
}
