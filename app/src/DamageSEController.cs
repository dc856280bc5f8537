
/*
 * Declares an update-ordered behavior that adds no members of its own.
 */
namespace app
{
	[via.attribute.UpdateOrder( 0 )]
	public class DamageSEController : DoomsBehavior
	{

	}
}
