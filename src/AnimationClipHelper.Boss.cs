// A quest boss's clips are named after its body: "boss_<body, 2 digits>_attack" ..., its clip set "boss_<nn>_clip".
public partial class AnimationClipHelper
{
	/// <summary>
	/// Left-pads with zeros to two digits: body 7 gives "boss_07", body 12 gives "boss_12".
	/// </summary>
	public static string GetBossPrefix(int boss_body)
	{
		return "boss_" + boss_body.ToString().PadLeft(2, '0');
	}
}
