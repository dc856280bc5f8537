/*
 * An empty singleton behaviour, listed under the Behavior/System menu category.
 */
using via;

namespace app
{
	[via.attribute.MenuCategory("Behavior/System/")]
	public class Subscreen : SingletonBehavior<Subscreen>
	{
	}
}
