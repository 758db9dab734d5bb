/*
 * Loads one dialog window's definition by id from the "Windowsb" binary resource and replaces
 * localization markers in its caption and content. The data starts with an index of id/offset
 * pairs; the reader scans it, jumps to the matching record and reads its fields in a fixed order.
 * SetWindowStyle separately maps a WindowStyle to three skin styles on a window.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public static class WindowsManager
{
	public static DialogWindowData GetWindowHTMLContentFromBinary(int id)
	{
		TextAsset ta = (TextAsset)Resources.Load("Windowsb");
		
		DialogWindowData info = null;
		using (MemoryStream ms = new MemoryStream(ta.bytes))
		{
			using (BinaryReader bw = new BinaryReader(ms))
			{
				info = new DialogWindowData();	
				ms.Position = 0;

			
				// Index layout: a 32-bit entry count, then for each entry a 32-bit window id and a
				// 64-bit offset into the same byte stream.
				int len = bw.ReadInt32();
				for (int i = 0; i < len; ++i)
				{
					int wndID = bw.ReadInt32();
					long offset = bw.ReadInt64();
					
					if (wndID == id)
					{
						// From here, fields must be read in exactly the order they were written,
						// since reading one wrong type shifts every later field.
						ms.Position = offset;
						int btn_list_len = bw.ReadInt32();
	
	
						info.id = id;
						if (btn_list_len>0)
						{
							info.btn_list = new ArrayList();
							for (int k=0; k<btn_list_len; ++k)
							{
								int num = bw.ReadInt32();
								
								// Each button is stored as the integer value of the DialogButton
								// enum.
								info.btn_list.Add((DialogButton)num);
							}
						}
						info.caption = bw.ReadString();
						info.content = bw.ReadString();
						info.heigth = bw.ReadSingle();
						info.isModal = bw.ReadBoolean();
						info.left = bw.ReadSingle();
						info.name =	bw.ReadString();
						info.style =    (WindowStyle)bw.ReadInt32();
						info.top = bw.ReadSingle();
						info.width = bw.ReadSingle();
						info.WindowX = bw.ReadSingle();
						info.WindowY = bw.ReadSingle();
						info.fxsound = bw.ReadString();
						
						bw.Close();
						ms.Close();
						
						// If no index entry matches, the loop ends without this call and the
						// method returns a DialogWindowData with default fields, not null.
						ParseLocale(info);
						break;
					}
				}
			}
		}
		return info;
	}
	static private void ParseLocale(DialogWindowData wndpr)
	{
		//locale content

		string str = wndpr.content;
			
		// Markers look like "[loc:N]". The brackets are stripped and the rest is split on ':'. For
		// example, "Hi [loc:12]" becomes "Hi " plus Locale.GetText(12). Replace removes every
		// identical marker at once. If there are not exactly two parts, or N is not an integer,
		// the marker is replaced with an empty string.
		while (str.Contains("[loc"))
		{
			int locStart = str.IndexOf("[loc");
			int locEnd = str.IndexOf("]",locStart);
			string locValue=string.Empty;
			
			string locStr = str.Substring(locStart,locEnd -locStart+1);
			string newAstr = locStr.Replace("[",string.Empty).Replace("]",string.Empty);
			string[] parts = newAstr.Split(':');
			
			if (parts.Length==2)
			{
				int numStr =0;
				
				if (int.TryParse(parts[1].ToString(), out numStr))
				{
					locValue = Locale.GetText(numStr);
				}
			}	
			str = str.Replace(locStr, locValue);
		}
		wndpr.content = str;

		str = wndpr.caption;
			
		// The caption uses the same marker rules as the content.
		while (str.Contains("[loc"))
		{
			int locStart = str.IndexOf("[loc");
			int locEnd = str.IndexOf("]",locStart);
			string locValue=string.Empty;
			
			string locStr = str.Substring(locStart,locEnd -locStart+1);
			string newAstr = locStr.Replace("[",string.Empty).Replace("]",string.Empty);
			string[] parts = newAstr.Split(':');
			
			if (parts.Length==2)
			{
				int numStr =0;
				
				if (int.TryParse(parts[1].ToString(), out numStr))
				{
					locValue = Locale.GetText(numStr);
				}
			}	
			str = str.Replace(locStr, locValue);
		}
		wndpr.caption = str;
	}
	static public void SetWindowStyle(IxtaFen.WindowEx wnd, WindowStyle style)
	{
		// Any style other than these three leaves the window's current styles unchanged.
		switch (style) {
		case WindowStyle.DecorFrame:
			wnd.StyleBackground = StyleSkinManager.GetStyle("WindowBackground", null);
			wnd.StyleFrame = StyleSkinManager.GetStyle("WindowDialog", null);
			wnd.StyleTitle =  StyleSkinManager.GetStyle("WindowTitle", null);
			break;
		case WindowStyle.SingleFrame:
			wnd.StyleBackground = StyleSkinManager.GetStyle("WindowArenaBg", null);
			wnd.StyleFrame = StyleSkinManager.GetStyle("WindowArenaFrame", null);
			wnd.StyleTitle =  StyleSkinManager.GetStyle("WindowTitle", null);
			break;
		case WindowStyle.TutorialFrame:
			wnd.StyleBackground = StyleSkinManager.GetStyle("Label", null);
			wnd.StyleFrame = StyleSkinManager.GetStyle("Label", null);
			wnd.StyleTitle =  StyleSkinManager.GetStyle("Label", null);
			break;
		default:break;
		}
	}
}
