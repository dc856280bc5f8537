/*
 * Abstract base for Em0030 movement actions that lets any next action take over at any time.
 */
using via;

namespace app {

namespace Em0030.Action {

    //========================================================================================================
    /// <summary>
    /// 移動Action
    /// </summary>
    public abstract class Move : Base
    {
        public override bool isPermitToNext( ActionCode next ) {
            return true;
        }
    }

} // Em0030.Action
} // app
