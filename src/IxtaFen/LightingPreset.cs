/*
 * Names the lighting presets; none is zero, so it is the enum's default value.
 */
namespace IxtaFen
{
	public enum LightingPreset
	{
		none,
		Lighting1,
		Lighting2,
		Lighting3,
		WinLighting
	}
}
