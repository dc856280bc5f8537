/*
 * Lists the extra think states for Em5520, with None at zero.
 */
namespace app.Em5520
{
	public enum ThinkState
	{
		None,
		NoLostPlayer
	}
}
