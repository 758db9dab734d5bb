using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The sprite animation clips the screens load, kept until a screen lets its animations go;
// and the binary form of the values the animation data files hold.
internal static class AnimationCleaner
{
	private static Dictionary<string, SpriteAnimationClip> clips = new Dictionary<string, SpriteAnimationClip>();

	/// <summary>
	/// A null entry counts as not loaded, so a failed load is tried again on the next call. A
	/// loaded clip stays cached under its name until UnloadAllClips.
	/// </summary>
	internal static SpriteAnimationClip LoadClipFromFile(string name)
	{
		SpriteAnimationClip clip;
		if (!clips.TryGetValue(name, out clip) || clip == null)
		{
			clip = ResourceCache.Load(name) as SpriteAnimationClip;
			clips[name] = clip;
		}
		return clip;
	}

	// Lets go of every loaded clip.
	internal static void UnloadAllClips()
	{
		clips.Clear();
		// The cache's references are dropped first, so that UnloadUnusedAssets can free the clips
		// that nothing else holds.
		Resources.UnloadUnusedAssets();
	}

	internal static void Clear()
	{
		UnloadAllClips();
	}

	internal static void Cleanup()
	{
		UnloadAllClips();
	}

	/// <summary>
	/// Writes floats in field order. ReadValue must read them back in the same order, so the two
	/// change together: a Rect takes 16 bytes and a Vector2 takes 8.
	/// </summary>
	internal static void WriteValue(object value, BinaryWriter bw)
	{
		if (value is Rect)
		{
			Rect r = (Rect)value;
			bw.Write(r.x);
			bw.Write(r.y);
			bw.Write(r.width);
			bw.Write(r.height);
		}
		else if (value is Vector2)
		{
			Vector2 v = (Vector2)value;
			bw.Write(v.x);
			bw.Write(v.y);
		}
		else
		{
			throw new ArgumentException("no binary form for " + value.GetType());
		}
	}

	internal static object ReadValue(Type type, BinaryReader br)
	{
		if (type == typeof(Rect))
		{
			// C# evaluates arguments left to right, so the reads land in x, y, width, height, the
			// order WriteValue used.
			return new Rect(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
		}
		if (type == typeof(Vector2))
		{
			return new Vector2(br.ReadSingle(), br.ReadSingle());
		}
		throw new ArgumentException("no binary form for " + type);
	}
}
