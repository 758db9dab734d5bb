using System;
using UnityEngine;
using IxtaFen;

// The spinner: a strip of frameCount square frames, shown one at a time in the middle of the screen on its dark pane.
internal partial class LoadingSpinner
{
	private void OnSpinnerLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		spinnerTexture = assign as Texture2D;
		// A failed or non-texture load leaves spinnerRect unset; Draw keeps reloading while the
		// texture is null.
		if (spinnerTexture == null)
		{
			return;
		}
		// Frames are square, as wide as the strip is high. E.g. a 64-high strip gives a 64x64 rect
		// centered in the window.
		float size = spinnerTexture.height * scale;
		Rect b = World.BaseWindowRect;
		spinnerRect = new Rect(b.x + (b.width - size) / 2f, b.y + (b.height - size) / 2f, size, size);
		UpdateTexCoords();
	}

	private void OnBackgroundLoaded(UnityEngine.Object assign, ResourceCallback wd)
	{
		backgroundTexture = assign as Texture2D;
		// The pane is 1.5 times the frame, e.g. 96 px for a 64-px strip. It assumes 64 if the
		// spinner isn't in yet.
		float size = (spinnerTexture != null ? spinnerTexture.height : 64f) * scale * 1.5f;
		Rect b = World.BaseWindowRect;
		backgroundRect = new Rect(b.x + (b.width - size) / 2f, b.y + (b.height - size) / 2f, size, size);
	}

	/// <summary>The part of the strip that shows the current frame.</summary>
	private void UpdateTexCoords()
	{
		// E.g. frame 3 of 15 starts at u = 0.2 and is 0.0667 wide.
		texCoords = new Rect(currentFrame / frameCount, 0f, 1f / frameCount, 1f);
	}
}
