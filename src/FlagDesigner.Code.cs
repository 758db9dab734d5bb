public partial class FlagDesigner
{
	// Keeps the flag's code (FlagName) in step with what the designer shows, in the form ApplyFlag reads:
	// form, colour style, the three layer colours, the emblem (two digits) and its colour, in hex.
	void correctFormEmblem()
	{
		// Every part is one hex digit, except the emblem's two. With 1, 2, 3, 4, 5, emblem 10 and
		// colour 6 the code is 123450a6.
		m_Value = m_Form.ToString("x") + m_ColorStyle.ToString("x") + m_ColorLayer1.ToString("x") + m_ColorLayer2.ToString("x")
			+ m_ColorLayer3.ToString("x") + m_Emblem.ToString("x2") + m_ColorEmblem.ToString("x");
	}
}
