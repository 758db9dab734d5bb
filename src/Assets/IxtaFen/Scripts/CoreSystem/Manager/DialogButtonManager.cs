/*
 * Maps each dialog button kind to colors and an optional icon, then copies that style onto a
 * colored button.
 */
using UnityEngine;

namespace IxtaFen
{
	public static class DialogButtonManager{

		public static ButtonStyleData GetButtonStyle (DialogButton but)
		{
			ButtonStyleData ret = new ButtonStyleData();

			// Kinds without a case return the freshly constructed style unchanged; Ok sets only
			// the text color, keeping the constructed button color.
			switch (but) {
				case DialogButton.Back:
					ret.ButtonColor =new Color32(0,110,204,255);
					ret.TextColor = Color.white;
					break;
				case DialogButton.ReNew:
					ret.ButtonColor =Color.red;
					ret.TextColor = Color.white;

					break;
				case DialogButton.Brag:
					ret.ButtonColor =Color.green;
					ret.TextColor = Color.white;
					ret.m_IconName = "iob_brag";

					break;
				case DialogButton.Ok:
					ret.TextColor = Color.white;
					break;
				case DialogButton.Ok_Green:
					ret.ButtonColor =Color.green; 
					ret.TextColor = Color.white;
					break;
			}

			return ret;
		}
		// SetButtonStyle Dialog Buttons
		public static void SetButtonStyle(ButtonColored btn, DialogButton but)
		{
			ButtonStyleData buts = GetButtonStyle(but);



				btn.Color=buts.ButtonColor;
				btn.TextColor=buts.TextColor;
				// Of the listed kinds only Brag sets an icon, so other buttons keep their existing
				// icon and image position.
				if(buts.m_IconName != null)
				{
					btn.m_IconName=buts.m_IconName;
					btn.LabelStyle.imagePosition = ImagePosition.ImageLeft;
				}

		}

	}
}
