/*
 * Writes a Color as four floats in r, g, b, a order, and reads them back in that order. ReadColor
 * must consume exactly what WriteColor wrote, in the same order.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Hashtable = System.Collections.Hashtable;

public class ColorSerializer
{
	public static void WriteColor(Color cl, ref BinaryWriter bw)
	{
		bw.Write(cl.r);
		bw.Write(cl.g);
		bw.Write(cl.b);
		bw.Write(cl.a);
	}
	
	public static Color ReadColor(ref BinaryReader br)
	{
		float r = br.ReadSingle();
		float g = br.ReadSingle();
		float b = br.ReadSingle();
		float a = br.ReadSingle();
		Color cl = new Color(r,g,b,a);
		return cl;
	}

}
