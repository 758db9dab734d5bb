using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Reads the server's JSON into the shapes the game casts: objects to Dictionary&lt;string, object&gt;,
/// arrays to ArrayList, whole numbers to int (long when too big), other numbers to double.
/// </summary>
internal static class JsonParser
{
	/// <summary>The decoded value, or null when the text is not JSON.</summary>
	internal static object JsonDecode(string json)
	{
		// Null gives null instead of the exception Parse would throw.
		if (json == null)
		{
			return null;
		}
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return Convert(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			// Only malformed JSON is caught. A JSON null literal also gives null, so the two
			// cannot be told apart.
			return null;
		}
	}

	private static object Convert(JsonElement el)
	{
		switch (el.ValueKind)
		{
		case JsonValueKind.Object:
			Dictionary<string, object> table = new Dictionary<string, object>();
			foreach (JsonProperty p in el.EnumerateObject())
			{
				// With duplicate keys, the last value wins.
				table[p.Name] = Convert(p.Value);
			}
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in el.EnumerateArray())
			{
				list.Add(Convert(item));
			}
			return list;
		case JsonValueKind.String:
			return el.GetString();
		case JsonValueKind.Number:
			int i;
			// 5 becomes int, 3000000000 becomes long, and 2.0, 1.5 or 1e30 become double.
			if (el.TryGetInt32(out i))
			{
				return i;
			}
			long l;
			if (el.TryGetInt64(out l))
			{
				return l;
			}
			return el.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
