/*
 * Converts hex text to ints and back, and builds an RGBA hex string from a Color by scaling each
 * channel to 0–255 and padding it to two digits.
 */
using UnityEngine;
using System;
using System.Globalization;

public static class HexUtil
{
	public static int HexToInt(string value)
	{
		int result;
		try
		{
			result = int.Parse(value, NumberStyles.HexNumber);
		}
		catch (Exception)
		{
			result = 0;
		}
		return result;
	}

	public static string IntToHex(int value)
	{
		string text = value.ToString("X");
		if (text.Length == 1)
		{
			text = "0" + text;
		}
		return text;
	}

	public static string FloatToHex(float value)
	{
		// The cast truncates, so a channel of 0.5 gives 127.5, then 127, then "7F".
		return HexUtil.IntToHex((int)value);
	}

	public static string ColorToHex(Color color)
	{
		return HexUtil.FloatToHex(color.r * 255f) + HexUtil.FloatToHex(color.g * 255f) + HexUtil.FloatToHex(color.b * 255f) + HexUtil.FloatToHex(color.a * 255f);
	}
}
