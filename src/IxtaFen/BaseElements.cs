using System;
using UnityEngine;

namespace IxtaFen
{
	public delegate void ResultCallback(DialogResultKind result);

	public enum DialogResultKind
	{
		Ok,
		Cancel
	}

	public enum LogSeverity
	{
		Error,
		Info
	}

	/// <summary>
		/// GUI elements belongs to array by group. Type - identificator group.
		/// </summary>
	public enum LayoutElement
	{
		BeginHorizontal,
		BeginVertical,
		EndHorizontal,
		EndVertical,
		Text,
		Label,
		Texture,
		Image,
		BeginScroll,
		EndScroll,
		Space,
		FlexibleSpace,
		LeftAligment,
		CenterAligment,
		RightAligment,
		Empty,
		NewLine,
		Probel,
		Button,
		Toggle,
		ElementBase
	}
}
