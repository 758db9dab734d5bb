using System.Collections.Generic;
using UnityEngine;

namespace IxtaFen
{
	// The halves of the label elements that build their text style from font, colour and alignment.

	public partial class TextureLabel
	{
		/// <summary>The text style: Style with the label's font, colour and alignment over its texture (sliced by Border).</summary>
		private void DoRecalculateRect()
		{
			textStyle = Style != null ? new GUIStyle(Style) : StyleFactory.GetCloneStyle("label", null);
			if (textFont != null)
				textStyle.font = textFont;
			textStyle.normal.textColor = textColor;
			textStyle.alignment = alignment;
			textStyle.normal.background = content_;
			textStyle.border = Border;
		}

		private void LoadTexture()
		{
			content_ = ResourceCache.Load(textureName, new ResourceCallback(new LoadCallback(OnTextureLoaded), null)) as Texture2D;
			DoRecalculateRect();
		}

		private void OnTextureLoaded(Object assign, ResourceCallback request)
		{
			content_ = assign as Texture2D;
			DoRecalculateRect();
		}
	}

	public partial class TextInputLabel
	{
		/// <summary>The text style takes the label's font, colour and alignment; the text typed is what it shows.</summary>
		private void DoRecalculateRect()
		{
			if (_textStyle == null)
				_textStyle = StyleFactory.GetCloneStyle("label", null);
			if (textFont != null)
				_textStyle.font = textFont;
			_textStyle.normal.textColor = textColor;
			_textStyle.alignment = alignment;
			_textToShow = _text;
		}
	}

	public partial class AnimatedLabel
	{
		private const int PosX = 0, PosY = 1, ScaleX = 2, ScaleY = 3, Rotate = 4, ColorR = 5, ColorG = 6, ColorB = 7, ColorA = 8;
		private bool endSent;

		private void DoRecalculateRect()
		{
			textStyle = Style != null ? new GUIStyle(Style) : StyleFactory.GetCloneStyle("label", null);
			if (textFont != null)
				textStyle.font = textFont;
			textStyle.normal.textColor = textColor;
			textStyle.alignment = alignment;
			UpdateTextSize();
		}

		/// <summary>The label is as big as its text.</summary>
		private void UpdateTextSize()
		{
			if (textStyle == null)
				return;
			Vector2 size = textStyle.CalcSize(Content);
			Rect rc = Rect;
			Rect = new Rect(rc.x, rc.y, size.x, size.y);
		}

		/// <summary>One curve per animated value, keyed by the frames' times.</summary>
		private void InitCurves()
		{
			curveDictionary = new Dictionary<int, AnimationCurve>();
			for (int i = PosX; i <= ColorA; i++)
				curveDictionary[i] = new AnimationCurve();
			time = 0f;
			if (_DataList == null)
				return;
			foreach (AnimationFrame frame in _DataList)
			{
				curveDictionary[PosX].AddKey(frame.time, frame.position.x);
				curveDictionary[PosY].AddKey(frame.time, frame.position.y);
				curveDictionary[ScaleX].AddKey(frame.time, frame.scale.x);
				curveDictionary[ScaleY].AddKey(frame.time, frame.scale.y);
				curveDictionary[Rotate].AddKey(frame.time, frame.rotation);
				curveDictionary[ColorR].AddKey(frame.time, frame.color.r);
				curveDictionary[ColorG].AddKey(frame.time, frame.color.g);
				curveDictionary[ColorB].AddKey(frame.time, frame.color.b);
				curveDictionary[ColorA].AddKey(frame.time, frame.color.a);
				time = Mathf.Max(time, frame.time);
			}
			startTime = Time.time;
			endSent = false;
		}

		/// <summary>Position (from the rect's centre), scale, rotation and colour at the time run; EndTimeEvent once at the end.</summary>
		private void CalculateAnimValues()
		{
			runnedTime = Time.time - startTime;
			Vector2 centre = ScreenRect.center;
			if (curveDictionary == null || _DataList == null || _DataList.Count == 0)
			{
				position = centre;
				return;
			}
			float t = Mathf.Min(runnedTime, time);
			position = centre + new Vector2(curveDictionary[PosX].Evaluate(t), curveDictionary[PosY].Evaluate(t));
			scale = new Vector2(curveDictionary[ScaleX].Evaluate(t), curveDictionary[ScaleY].Evaluate(t));
			rotation = curveDictionary[Rotate].Evaluate(t);
			color = new Color(curveDictionary[ColorR].Evaluate(t), curveDictionary[ColorG].Evaluate(t), curveDictionary[ColorB].Evaluate(t), curveDictionary[ColorA].Evaluate(t));
			if (runnedTime >= time && !endSent)
			{
				endSent = true;
				if (EndTimeEvent != null)
					EndTimeEvent(this, null);
			}
		}
	}
}
