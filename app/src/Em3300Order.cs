/*
 * An Em3300 order component with update order -80 and no members of its own.
 */
using via;
using via.attribute;

namespace app {
	[UpdateOrder(-80)]
	public class Em3300Order : EnemyOrder, IEm3300Order, IEnemyOrder, ICharacterOrder, IEnemySaveTarget {
    }
}
