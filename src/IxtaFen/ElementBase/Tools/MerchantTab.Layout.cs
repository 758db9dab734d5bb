using UnityEngine;

namespace IxtaFen
{
	// The half of MerchantTab that lays out its tabs (in a row over the window, with arrows when they do not all fit).
	public partial class MerchantTab
	{
		private int visibleCount;

		internal void AddEntry(ElementView entry)
		{
			AddButton(entry);
			DoCalculateElementRect();
		}

		internal Rect GetEntryRect(int idx)
		{
			Rect screen = ScreenRect;
			return idx >= 0 && idx < _ButtonsList.Count ? _ButtonsList[idx].area : default(Rect);
		}

		private void CalculateElementRect()
		{
			left.Style.normal.background = ResourceCache.Load(isLeftPressedChanged ? pressedLeftName : normalLeftName) as Texture2D;
			right.Style.normal.background = ResourceCache.Load(isRightPressedChanged ? pressedRightName : normalRightName) as Texture2D;
			left.ClickEvent = OnArrowClick;
			right.ClickEvent = OnArrowClick;
			DoCalculateElementRect();
		}

		/// <summary>Tabs share the width inside the padding; at least twice as wide as high, the rest scroll by the arrows.</summary>
		private void DoRecalculateButtonsRects()
		{
			Rect sr = ScreenRect;
			float offset = sr.width / 100f * padding;
			float height = sr.height / 100f * size;
			float inner = sr.width - offset * 2f;
			visibleCount = height > 0f ? Mathf.Max(1, Mathf.FloorToInt(inner / (height * 2f))) : _ButtonsList.Count;
			visibleCount = Mathf.Min(visibleCount, Mathf.Max(1, _ButtonsList.Count));
			visibleStartButton = Mathf.Clamp(visibleStartButton, 0, Mathf.Max(0, _ButtonsList.Count - visibleCount));
			float width = inner / visibleCount;
			for (int i = 0; i < _ButtonsList.Count; i++)
			{
				int at = i - visibleStartButton;
				_ButtonsList[i].area = new Rect(sr.x + offset + width * at, sr.y, width, height + winOverButtonsPxl);
			}
			backgroundRect = new Rect(sr.x, sr.y + height, sr.width, sr.height - height);
			frameRect = backgroundRect;
			left.Rect = new Rect(sr.x + offset - height, sr.y, height, height);
			right.Rect = new Rect(sr.x + sr.width - offset, sr.y, height, height);
			left.IsVisible = visibleStartButton > 0;
			right.IsVisible = visibleStartButton + visibleCount < _ButtonsList.Count;
		}

		private void OnArrowClick(object sender, ElementEventArgs e)
		{
			visibleStartButton += sender == left ? -1 : 1;
			PlayClickAudio();
			DoCalculateElementRect();
		}

		/// <summary>The background stretches over the whole window below the tabs.</summary>
		private void BackgroundStyleInit()
		{
			background.border.left = (int)(backgroundRect.width + background.overflow.left + background.overflow.right);
			background.border.top = (int)(backgroundRect.height + background.overflow.top + background.overflow.bottom);
		}

		/// <summary>A tab still busy ("...") was chosen: it becomes the selected one.</summary>
		private void OnUnsteadyButtonClick(object sender, ElementEventArgs e)
		{
			_selectedButton = (int)e.value;
			if (ClickEvent != null)
				ClickEvent(this, e);
			PlayClickAudio();
		}

		private void PlayClickAudio()
		{
			if (!string.IsNullOrEmpty(_TabClickAudioName))
				World.PlayFx(_TabClickAudioName);
		}
	}
}
