/*
 * Holds a named pair of colour palettes, pushes them into a material's shader properties, and
 * stores them in the cache directory as binary. Load first copies the named TextAsset into the
 * cache when no cached file exists, then reads an int32 count followed by each palette's own data.
 * Save writes the same format, so a saved set reads back through Load.
 */
using UnityEngine;
using System.IO;

//класс для пресетов
public class PaletteSet
{
  public string m_Name;
  public Vector2 m_PresetsScrollPos = Vector2.zero;
  public Vector2 m_PalitrScrollPos = Vector2.zero;
  public GUIStyle m_StyleFillBox;
  public bool first = true;

  public ColorPalette[] m_Palitr;

  public PaletteSet(string name)
  {
    m_Palitr = new ColorPalette[2];
    m_Name = name;
    //---создаём палитру для каждой призмы
    m_Palitr[0] = new ColorPalette();
    m_Palitr[0].m_BaseColor.a = 1f;
    m_Palitr[0].m_BaseColorHue.a = 1f;

    m_Palitr[1] = new ColorPalette();
    // The second palette starts with zero alpha, unlike the first.
    m_Palitr[1].m_BaseColor.a = 0f;
    m_Palitr[1].m_BaseColorHue.a = 0f;

  }

  public void AssignParams(Material mt, Color cl_0, Color cl_1)
  {
    if (mt == null)
      return;

    mt.SetColor("_Color_0", m_Palitr[0].m_BaseColorHue);
    mt.SetColor("_Color_1", m_Palitr[1].m_BaseColorHue);
    mt.SetColor("_Fill_0", cl_0);
    mt.SetColor("_Fill_1", cl_1);

    float dist_size = 100.0f;

    // Palette distances are scaled down by 100, so a distance of 25 reaches the shader as 0.25.
    mt.SetFloat("_HueDistance_0", m_Palitr[0].get_PresetColorsDistance() / dist_size);
    mt.SetFloat("_HueDistance_1", m_Palitr[1].get_PresetColorsDistance() / dist_size);

  }

  public static PaletteSet Load(string name)
  {
    string path = ResourcesProc.GetCachedDirectory() + "/" + name + ".bytes";

    if (!System.IO.File.Exists(path))
    {
      TextAsset presets = (TextAsset)ResourceCache.Load(name);
      System.IO.File.WriteAllBytes(ResourcesProc.GetCachedDirectory() + "/" + name + ".bytes", presets.bytes);
      if (!File.Exists(path))
        return null;
    }

    // The constructor's defaults stay in place for any slot the file doesn't overwrite; the stored
    // count must not exceed the two slots.
    PaletteSet pr = new PaletteSet(name);
    pr.m_Name = name;

    using (FileStream fs = new FileStream(path, FileMode.Open))
    {
      using (BinaryReader fd = new BinaryReader(fs))
      {
        //читаем количество призм
        int prizm_count = fd.ReadInt32();
        for (int i = 0; i < prizm_count; i++)
        {
          ColorPalette pp = new ColorPalette();
          pp.Load(fd);
          pr.m_Palitr[i] = pp;
        }
      }
    }

    return pr;
  }//Load

  /// <summary>
  /// Overwrites the cached file for this name and returns its path.
  /// </summary>
  public string Save()
  {
    string path = ResourcesProc.GetCachedDirectory() + "/" + m_Name + ".bytes";
    using (FileStream fs = new FileStream(path, FileMode.Create))
    {
      using (BinaryWriter fd = new BinaryWriter(fs))
      {
        int prizm_count = m_Palitr.Length;//for now we have 2 prizms
        fd.Write(prizm_count);          //write count
        for (int i = 0; i < prizm_count; i++)
        {
          //пишем каждый пресет призмы
          ColorPalette presets = m_Palitr[i];
          presets.Save(fd);
        }//i - prism

      }
    }
    return path;
  }

}//PaletteSet
