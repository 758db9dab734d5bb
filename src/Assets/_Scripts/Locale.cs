using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The game's texts by number. A locale's texts ship as the TextAsset "locale_<code>" (lines "number=text",
// "\n" in a text is a line break); a number it lacks falls back to the ClientTextId member's DefaultString.
internal static class Locale
{
	// The locale as a UnityEngine.SystemLanguage number; English (10) unless set.
	internal static int m_Locale = 10;

	private static Dictionary<int, string> texts = new Dictionary<int, string>();
	private static Dictionary<int, string> defaults;

	internal static Dictionary<int, string> GetSupportedLocale()
	{
		Dictionary<int, string> supported = new Dictionary<int, string>();
		supported.Add((int)SystemLanguage.English, "en");
		supported.Add((int)SystemLanguage.Russian, "ru");
		supported.Add((int)SystemLanguage.Chinese, "zh");
		return supported;
	}

	internal static int GetCurrentLocaleInt()
	{
		return m_Locale;
	}

	internal static void InitLocale()
	{
		Dictionary<int, string> supported = GetSupportedLocale();
		string code = supported.ContainsKey(m_Locale) ? supported[m_Locale] : "en";
		texts = new Dictionary<int, string>();
		TextAsset asset = Resources.Load("locale_" + code, typeof(TextAsset)) as TextAsset;
		if (asset == null)
		{
			return;
		}
		foreach (string line in asset.text.Split('\n'))
		{
			int eq = line.IndexOf('=');
			int id;
			if (eq > 0 && int.TryParse(line.Substring(0, eq).Trim(), out id))
			{
				texts[id] = line.Substring(eq + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
		}
	}

	internal static string GetText(ClientTextId id)
	{
		return GetText((int)id);
	}

	internal static string GetText(int id)
	{
		string text;
		if (texts.TryGetValue(id, out text))
		{
			return text;
		}
		if (GetDefaults().TryGetValue(id, out text))
		{
			return text;
		}
		return string.Empty;
	}

	// How many texts have numbers in [from, to).
	internal static int GetCountInRange(int from, int to)
	{
		int count = 0;
		for (int id = from; id < to; id++)
		{
			if (GetText(id) != string.Empty)
			{
				count++;
			}
		}
		return count;
	}

	private static Dictionary<int, string> GetDefaults()
	{
		if (defaults == null)
		{
			defaults = new Dictionary<int, string>();
			foreach (FieldInfo field in typeof(ClientTextId).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				DefaultStringAttribute attr = (DefaultStringAttribute)Attribute.GetCustomAttribute(field, typeof(DefaultStringAttribute));
				int id = (int)field.GetValue(null);
				if (attr != null && !string.IsNullOrEmpty(attr.DefaultValue) && !defaults.ContainsKey(id))
				{
					defaults.Add(id, attr.DefaultValue);
				}
			}
		}
		return defaults;
	}
}
