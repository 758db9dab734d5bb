/*
 * Holds a base color, its HSV form, preset colors and a distance value, and reads or writes them
 * as one flat run of floats. Save and Load share this order: base color, HSV color, distance,
 * preset count, then each preset, with every color written alpha, red, green, blue. Save
 * recomputes the HSV color from the base color through ColorConverter before writing it, while
 * Load takes the stored HSV value as it is.
 */
using System.Collections.Generic;
using System.IO;

using UnityEngine;

public class ColorPalette{
	public Color m_BaseColor;
	public Color m_BaseColorHue;
	public List<Color> m_PresetColors;
	float presetColorsDistance;
	public int curr_sel;
	public Vector2 m_PalitrScrollPos;

	/// <summary>
	/// Starts with five white presets; Load clears them and keeps only what the stream holds.
	/// </summary>
	public ColorPalette(){
		m_PresetColors=new List<Color>();
		m_PalitrScrollPos=new Vector2();
		m_PresetColors.Add(Color.white);
		m_PresetColors.Add(Color.white);
		m_PresetColors.Add(Color.white);
		m_PresetColors.Add(Color.white);
		m_PresetColors.Add(Color.white);
	}
	[System.Runtime.CompilerServices.SpecialName]
	public float get_PresetColorsDistance(){
		return presetColorsDistance;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void set_PresetColorsDistance(float value){
		presetColorsDistance=value;
	}
	public void Load(BinaryReader br){
		m_PresetColors.Clear();
		Color c;
		m_BaseColor=new Color();
		// Channel order a, r, g, b must match Save.
		m_BaseColor.a=br.ReadSingle();
		m_BaseColor.r=br.ReadSingle();
		m_BaseColor.g=br.ReadSingle();
		m_BaseColor.b=br.ReadSingle();
		m_BaseColorHue=new Color();
		m_BaseColorHue.a=br.ReadSingle();
		m_BaseColorHue.r=br.ReadSingle();
		m_BaseColorHue.g=br.ReadSingle();
		m_BaseColorHue.b=br.ReadSingle();
		set_PresetColorsDistance(br.ReadSingle());
		// The count comes from the stream; zero or a negative value reads no presets and leaves
		// the list empty.
		int ncount=br.ReadInt32();
		for(int i=0;i<ncount;i++){
			c=new Color();
			c.a=br.ReadSingle();
			c.r=br.ReadSingle();
			c.g=br.ReadSingle();
			c.b=br.ReadSingle();
			m_PresetColors.Add(c);
		}
	}
	public void Save(BinaryWriter br){
		br.Write(m_BaseColor.a);
		br.Write(m_BaseColor.r);
		br.Write(m_BaseColor.g);
		br.Write(m_BaseColor.b);
		m_BaseColorHue=ColorConverter.rgb_to_hsv_no_clip(m_BaseColor);
		br.Write(m_BaseColorHue.a);
		br.Write(m_BaseColorHue.r);
		br.Write(m_BaseColorHue.g);
		br.Write(m_BaseColorHue.b);
		br.Write(get_PresetColorsDistance());
		int ncount=m_PresetColors.Count;
		br.Write(ncount);
		for(int i=0;i<ncount;i++){
			Color c=m_PresetColors[i];
			br.Write(c.a);
			br.Write(c.r);
			br.Write(c.g);
			br.Write(c.b);
		}
	}
}
