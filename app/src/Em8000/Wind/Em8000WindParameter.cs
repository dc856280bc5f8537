using app.Chain;

namespace app.Em8000.Wind
{
	/// <summary>
	/// The chain wind each WindTag blows on the corpse bag: its wind group 0, the wind of the tag's
	/// place in the list, and how long it blows (idle wind keeps blowing, a negative time; hit and
	/// motion winds blow one second, the strong ones two).
	/// </summary>
	public static class Em8000WindParameter
	{
		private static readonly WindParameter[] Parameters =
		{
			null,
			new WindParameter(0, 0, -1.0f),
			new WindParameter(0, 1, 1.0f),
			new WindParameter(0, 2, 2.0f),
			new WindParameter(0, 3, 1.0f),
			new WindParameter(0, 4, 2.0f),
		};

		/// <summary>
		/// None (or a tag past the list) gives null.
		/// </summary>
		public static WindParameter getChainWindParameter(WindTag tag)
		{
			int index = (int)tag;
			if (index < 0 || index >= Parameters.Length)
			{
				return null;
			}
			return Parameters[index];
		}
	}
}
