namespace IxtaFen
{
	/// <summary>
	/// Internal, so only code in this assembly can declare or invoke this callback type.
	/// </summary>
	internal delegate void FloatCallback(float param);

	/// <summary>
	/// Interpolation function, e.g. and ease-in and ease-out, etc...
	/// </summary>
	public struct CurveParameter
	{
		/// <summary>
		/// Parameter name, e.g. alpha
		/// </summary>
		public string ParameterName;

		/// <summary>
		/// Curve or estimate parameter name in interval [0, 1]
		/// </summary>
		public UnityEngine.AnimationCurve Curve;
	}
}
