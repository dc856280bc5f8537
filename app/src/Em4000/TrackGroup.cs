namespace app
{
	/// <summary>
	/// The sequence track groups (motion layers) whose tracks Em4000 reads: Action is the base
	/// layer the actions play on.
	/// </summary>
	public enum TrackGroup
	{
		Action = 0,
	}
}
