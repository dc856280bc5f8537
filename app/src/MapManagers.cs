/*
 * Declares an empty class with no fields, properties or methods.
 */
using via;

namespace app
{
	public class MapManagers
	{
	}
}
