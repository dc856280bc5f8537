/*
 * An Em3300 status component that adds no members to EnemyStatus.
 */
using via;
using via.attribute;

namespace app {
    public class Em3300Status : EnemyStatus, IEm3300Status, IEnemyStatus, ICharacterStatus {
    }
}
