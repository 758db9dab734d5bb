/*
 * Drives a flag preview made of three filled layer sprites and one emblem sprite, all looked up as
 * children in Start. An eight-character hex code is split into form, colour style, three layer
 * colours, a two-digit emblem number and an emblem colour. Each property setter stores its value,
 * updates the matching sprite at once, then calls correctFormEmblem. Because the setters
 * dereference the sprite fields, they only work after Start has run. SetRandom builds a random
 * flag through the same setters.
 */
using UnityEngine;

public partial class FlagDesigner : MonoBehaviour 
{
//********************
	int m_Form=1;
// 1 2
// 3 4
// 5 6
// 7 8
//*********************
	int m_ColorStyle=1;
	// 1 горизонтальные поля одна строка 
    // 2 вертикальные поля одна строка 
    // 3 горизонтальные поля две и одна строка 
    // 4 вертикальные поля две и одна строка 
    // 5 одно поле
//***********************
    int m_ColorLayer1=1;
    int m_ColorLayer2=1;
    int m_ColorLayer3=1;
//*********************
    int m_Emblem=1;
//*********************
	int m_ColorEmblem=1;
	UIFilledSprite m_SpriteLayer1;
	UIFilledSprite m_SpriteLayer2;
	UIFilledSprite m_SpriteLayer3;
	UISprite m_SpriteEmblem;
	string m_Value="11000010";
	
	public void ApplyFlag(string name)
	{
		// A code of any length other than eight is ignored silently. A character that is not a hex
		// digit makes Convert.ToInt32 throw a FormatException partway through, after earlier
		// fields have already been applied.
		if(name.Length!=8)
		{
			return;
		}
		// Characters 5 and 6 together form one two-digit hex emblem number. All other positions
		// are single hex digits.
		string emblem=name[5].ToString()+name[6].ToString();
		Form=System.Convert.ToInt32(name[0].ToString(),16);
		ColorStyle=System.Convert.ToInt32(name[1].ToString(),16);

		ColorLayer1=System.Convert.ToInt32(name[2].ToString(),16);
		ColorLayer2=System.Convert.ToInt32(name[3].ToString(),16);
		ColorLayer3=System.Convert.ToInt32(name[4].ToString(),16);

		Emblem=System.Convert.ToInt32(emblem,16);
		
		ColorEmblem=System.Convert.ToInt32(name[7].ToString(),16);
	}
		
	// Use this for initialization
	void Start () 
	{
		// The four named children must exist, because every setter below writes to these sprites.
		m_SpriteLayer1=transform.FindChild("SpriteLayer1").GetComponent<UIFilledSprite>();
		m_SpriteLayer2=transform.FindChild("SpriteLayer2").GetComponent<UIFilledSprite>();
		m_SpriteLayer3=transform.FindChild("SpriteLayer3").GetComponent<UIFilledSprite>();
		m_SpriteEmblem=transform.FindChild("SpriteEmblem").GetComponent<UISprite>();
		// Traced: "1123412f" gives form 1, style 1, layer colours 2, 3 and 4, emblem 0x12 = 18 and
		// emblem colour 0xf = 15.
		ApplyFlag("1123412f");
	}
	
	/// <summary>
	/// The getter only reflects the last code passed through this setter. ApplyFlag called
	/// directly, as in Start, leaves m_Value at its previous value.
	/// </summary>
	public string FlagName {get{return m_Value;} set{m_Value=value;ApplyFlag(m_Value);}}	
	
	/// <summary>
	/// All three layers share one shape sprite, so form 3 sets each of them to "fled_fform_3".
	/// </summary>
	public int Form {get{return m_Form;} set{ m_Form=value; m_SpriteLayer1.spriteName="fled_fform_"+m_Form;
														 m_SpriteLayer2.spriteName="fled_fform_"+m_Form;
														 m_SpriteLayer3.spriteName="fled_fform_"+m_Form;
														 correctFormEmblem();
														}
					}
	
	/// <summary>
	/// Emblem numbers are zero-padded to two digits: 7 becomes "fled_emb_07" and 18 stays
	/// "fled_emb_18".
	/// </summary>
	public int Emblem {get{return m_Emblem;} set{ m_Emblem=value; m_SpriteEmblem.spriteName="fled_emb_"+m_Emblem.ToString().PadLeft(2,'0');
														 correctFormEmblem();
														}
					}
	
	public int ColorStyle {get{return m_ColorStyle;} set{m_ColorStyle=value;
														// Styles 1 and 3 fill horizontally. Every other
														// value, including values outside 1–5, fills
														// vertically.
														if(m_ColorStyle==1||m_ColorStyle==3)
														{
															m_SpriteLayer1.fillDirection=UIFilledSprite.FillDirection.Horizontal;
															m_SpriteLayer2.fillDirection=UIFilledSprite.FillDirection.Horizontal;
															m_SpriteLayer3.fillDirection=UIFilledSprite.FillDirection.Horizontal;
														}
														else
														{
															m_SpriteLayer1.fillDirection=UIFilledSprite.FillDirection.Vertical;
															m_SpriteLayer2.fillDirection=UIFilledSprite.FillDirection.Vertical;
															m_SpriteLayer3.fillDirection=UIFilledSprite.FillDirection.Vertical;
														}	
														
														// Layer 1 is always full. Layers 2 and 3 cover half
														// for styles 1–2, about a third for styles 3–4, and
														// nothing for style 5. Other values keep the
														// previous fill amounts.
														switch(m_ColorStyle)
														{
														case 1:
															m_SpriteLayer1.fillAmount=1f;
															m_SpriteLayer2.fillAmount=0.5f;
															m_SpriteLayer3.fillAmount=0.5f;
														break;
														case 2:
															m_SpriteLayer1.fillAmount=1f;
															m_SpriteLayer2.fillAmount=0.5f;
															m_SpriteLayer3.fillAmount=0.5f;
														break;
														case 3:
															m_SpriteLayer1.fillAmount=1f;
															m_SpriteLayer2.fillAmount=0.33f;
															m_SpriteLayer3.fillAmount=0.33f;
														break;	
														case 4:
															m_SpriteLayer1.fillAmount=1f;
															m_SpriteLayer2.fillAmount=0.33f;
															m_SpriteLayer3.fillAmount=0.33f;
														break;	
														case 5:
															m_SpriteLayer1.fillAmount=1f;
															m_SpriteLayer2.fillAmount=0f;
															m_SpriteLayer3.fillAmount=0f;
														break;
														}
														correctFormEmblem();
	
														}
					}
	
	/// <summary>
	/// Colour ids are resolved to actual colours by ColorSelector.GetColorById.
	/// </summary>
	public int ColorEmblem {get{return m_ColorEmblem;} set{ m_ColorEmblem=value; m_SpriteEmblem.color=ColorSelector.GetColorById(m_ColorEmblem);
														correctFormEmblem();														
														}
					}
	
	public int ColorLayer1 {get{return m_ColorLayer1;} set{ m_ColorLayer1=value; m_SpriteLayer1.color=ColorSelector.GetColorById(value);
														correctFormEmblem();														
														}
					}
	
	public int ColorLayer2 {get{return m_ColorLayer2;} set{ m_ColorLayer2=value; m_SpriteLayer2.color=ColorSelector.GetColorById(value);
														correctFormEmblem();														
														}
					}
	
	public int ColorLayer3 {get{return m_ColorLayer3;} set{ m_ColorLayer3=value; m_SpriteLayer3.color=ColorSelector.GetColorById(value);
														correctFormEmblem();														
														}
					}
					
	public void SetRandom()
	{			
		// Random.Range with integers excludes the upper bound, so form is 1–8, style 1–5, colours
		// 0–15 and emblem 1–24.
		Form=Random.Range(1,9);
		ColorStyle=Random.Range(1,6);
		// This reads back the style just set above. Layer 1 gets colour 0 for styles 1–2, and
		// layers 2–3 get colour 0 for style 5.
		ColorLayer1=ColorStyle<3?0:Random.Range(0,16);
		ColorLayer2=ColorStyle==5?0:Random.Range(0,16);
		ColorLayer3=ColorStyle==5?0:Random.Range(0,16);
		Emblem=Random.Range(1,25);
		int clr=Random.Range(0,16);
		// If the random colour equals layer 1's colour, its mirror 15-clr is used instead, for
		// example 3 becomes 12. Since 15-clr can never equal clr for an integer, the emblem colour
		// always differs from layer 1's colour.
		ColorEmblem=ColorLayer1!=clr?clr:Mathf.Clamp(15-clr,0,15);		
	}	
}
