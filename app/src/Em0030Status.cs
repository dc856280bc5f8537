using via;
using via.attribute;

namespace app {
    /// <summary>
    /// Status for Em0030, which its actions read (their cancel rule); it adds nothing to EnemyStatus.
    /// </summary>
    [MenuCategory("Behavior/Enemy/Em0030/")]
    public class Em0030Status : EnemyStatus, IEnemyStatus, ICharacterStatus {
    }
}
