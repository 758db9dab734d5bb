using IxtaFen;

/// <summary>Puts a named sprite clip on a canvas's AnimationsGUI and plays it once the animation object is in.</summary>
internal static class AnimationStarter
{
	internal static SpriteAnimationClip Play(AnimationsGUI anim, string clipName)
	{
		SpriteAnimationClip clip = AnimationCleaner.LoadClipFromFile(clipName);
		// The clip is returned even when nothing can play it. A null clip leaves anim untouched.
		if (anim == null || clip == null)
		{
			return clip;
		}
		anim.SpriteClip = clip;
		// Start runs from Init's callback, so playback waits until the animation is ready.
		anim.Init(delegate(object sender, System.EventArgs e)
		{
			anim.Start(0);
		});
		return clip;
	}
}
