/*
 * Draws an animated loading spinner over a bordered background texture using immediate-mode GUI.
 * Both textures are loaded through ResourceCache. Draw steps through the frames on Layout events
 * and paints on Repaint events. If either texture is still missing, Draw reloads the textures and
 * draws nothing.
 */
using System;
using UnityEngine;
using IxtaFen;

internal partial class LoadingSpinner
{
	private Texture2D spinnerTexture;
	private Texture2D backgroundTexture;
	private float frameCount;
	private float frameDuration;
	private float currentFrame;
	private float scale;
	private float elapsed;
	private Rect backgroundRect;
	private Rect texCoords;
	private Rect spinnerRect;

	internal LoadingSpinner()
	{
		// There are 15 frames at about 1/30 second each.
		frameCount = 15f;
		frameDuration = 0.033333335f;
		scale = 1f;
		backgroundRect = default(Rect);
		// The spinner's texture coordinates stay zero until the first frame step.
		texCoords = new Rect(0, 0, 0, 0);
		spinnerRect = default(Rect);
		Reload();
	}


	private void Reload()
	{
		ResourceCallback spinnerCallback = new ResourceCallback(new LoadCallback(OnSpinnerLoaded), null);
		// With resources enabled, only the callback gets the loaded object. Otherwise the returned
		// object is passed to the handler right away.
		if (World.UseResources)
		{
			ResourceCache.Load("spinner_load", spinnerCallback);
		}
		else
		{
			UnityEngine.Object loaded = ResourceCache.Load("spinner_load", spinnerCallback);
			OnSpinnerLoaded(loaded, spinnerCallback);
		}

		ResourceCallback backgroundCallback = new ResourceCallback(new LoadCallback(OnBackgroundLoaded), null);
		if (World.UseResources)
		{
			ResourceCache.Load("win_trans", backgroundCallback);
		}
		else
		{
			UnityEngine.Object loaded = ResourceCache.Load("win_trans", backgroundCallback);
			OnBackgroundLoaded(loaded, backgroundCallback);
		}
	}


	internal void Draw()
	{
		if (Event.current.type == EventType.Layout)
		{
			elapsed += Time.deltaTime;
			// Any leftover time is kept in elapsed. For example, with deltaTime 0.05, cycles is
			// about 0.0167, one frame steps, and elapsed becomes 0.0167. At most one frame
			// advances per Layout event.
			float cycles = elapsed - frameDuration;
			if (cycles > 0)
			{
				currentFrame -= 1;
				if (currentFrame <= 0)
				{
					currentFrame = frameCount - 1;
				}

				elapsed = cycles;
				UpdateTexCoords();
			}
		}

		// The textures are loaded again on every call until both are present.
		if (backgroundTexture == null || spinnerTexture == null)
		{
			Reload();
			return;
		}

		if (Event.current.type == EventType.Repaint)
		{
			// The background is drawn with 5-pixel borders on each side, and the spinner is drawn
			// on top of it.
			Graphics.DrawTexture(backgroundRect, backgroundTexture, 5, 5, 5, 5);
			GUI.DrawTextureWithTexCoords(spinnerRect, spinnerTexture, texCoords);
		}
	}
}
