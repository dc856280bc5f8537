namespace app
{
	/// <summary>
	/// Skip Id configuration.
	/// </summary>
	public class Em3600SkipId
	{
		/// <summary>
		/// Pressing Skip.
		/// </summary>
		public static readonly int PressSkip = 0;
		/// <summary>
		/// In core skip.
		/// </summary>
		public static readonly int CoreSkip = 1;
		/// <summary>
		/// In core cover skip.
		/// </summary>
		public static readonly int CoreCoverSkip = 2;
	}
}
