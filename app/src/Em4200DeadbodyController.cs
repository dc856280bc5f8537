/*
 * Em4200 corpse handling, with all behavior inherited from the base dead-body controller.
 */
using via;
using via.motion;

namespace app
{
	public class Em4200DeadbodyController : EnemyDeadbodyController
	{
	}
}
