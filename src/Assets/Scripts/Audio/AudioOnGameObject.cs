using System.Collections;
using UnityEngine;

// Sits on a music or fx object: the track's share of the player's music volume, and its fade-out.
internal class AudioOnGameObject : MonoBehaviour
{
	internal float customPercentVolume = 1f;

	internal void SetCustomVolume(float percent)
	{
		customPercentVolume = percent;
	}

	internal void UpdateVolume()
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source != null)
		{
			source.volume = World.GetMusicVolume() / 100f * customPercentVolume;
		}
	}

	private IEnumerator FadeOutMusic()
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source == null)
		{
			yield break;
		}
		float start = source.volume;
		for (int i = World.millisecondsFadeStep - 1; i >= 0; i--)
		{
			if (source == null)
			{
				yield break;
			}
			source.volume = start * i / World.millisecondsFadeStep;
			yield return new WaitForMilliseconds(World.millisecondsFadeTime / World.millisecondsFadeStep);
		}
		source.Stop();
	}
}
