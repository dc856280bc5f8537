/*
 * Behavior component that declares no members of its own, adding nothing to via.Behavior.
 */
using via;
using via.attribute;

namespace app
{
	public class ForceFsmSave : via.Behavior
	{


	}
}
