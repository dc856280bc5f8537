/*
 * Gives Em0030 its own command ID type, adding nothing to EnemyCommonID.
 */
using via;
using via.motion;
using app.Command;

namespace app.Command {
	public class Em0030CommandID : EnemyCommonID {}
}
