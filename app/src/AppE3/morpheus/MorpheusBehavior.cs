/*
 * Declares a Behavior subclass that adds no members of its own.
 */
using via;

namespace AppE3.morpheus
{
	public class MorpheusBehavior : Behavior
	{
	}
}
