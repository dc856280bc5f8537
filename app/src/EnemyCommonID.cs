/*
 * Command IDs shared by enemies. Move, Turn and Target hide the base CommonID fields and are
 * recomputed from their names; Em0000's ID set inherits these and adds nothing.
 */
using via;

namespace app {

namespace Command {

    //========================================================================================================
    public class EnemyCommonID : CommonID
    {
        new public static readonly uint Move   = CommandUpdater.commandNameToId("Move");
        new public static readonly uint Turn   = CommandUpdater.commandNameToId("Turn");
        new public static readonly uint Target = CommandUpdater.commandNameToId("Target");
    }

    //========================================================================================================
    public class Em0000CommandID : EnemyCommonID {
    }

} // Command

} //app
