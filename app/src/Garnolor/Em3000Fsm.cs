namespace app
{
	/// <summary>
	/// Layer indices of Em3000's motion sequence. Normal is layer 0, the layer from which
	/// Em3000ActionController reads its Em8000Track.
	/// </summary>
	public static class Em3000Fsm
	{
		public static class SeqMot
		{
			public static class Layer
			{
				public const int Normal = 0;
			}
		}
	}
}
