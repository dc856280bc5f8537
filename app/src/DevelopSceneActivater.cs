/*
 * Behavior holding a single public IsFirstCheck flag and no logic.
 */
using via;

namespace app
{
	public class DevelopSceneActivater : Behavior
	{
		public bool IsFirstCheck;
	}
}
