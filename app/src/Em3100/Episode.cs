namespace app
{
	/// <summary>
	/// The goal memory ("記憶部") that a think hands to GoalUpdater.setup; the goals of its users
	/// take no memory type, so it holds nothing yet.
	/// </summary>
	public class Episode
	{
	}
}
