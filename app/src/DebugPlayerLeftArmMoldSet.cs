/*
 * Declares an empty via.Behavior component with no members.
 */
using via;

namespace app
{
	internal class DebugPlayerLeftArmMoldSet : via.Behavior
	{
	}
}
