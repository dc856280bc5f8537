/*
 * Base for Em0010 actions: after the shared enemy setup, it keeps the enemy action controller
 * typed as Em0010ActionController.
 */
using via;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// Em0010 Actionベース
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        protected Em0010ActionController  myActionController{ get; private set; }	// ActionController
        

        /// <summary>
        /// 初期化
        /// </summary>
        public override void setup( GameObject owner, CommandActionController actionController )
        {
            base.setup( owner, actionController );
            // The as cast leaves this null, rather than throwing, when the controller is another
            // type.
            myActionController = enemyActionController as Em0010ActionController;
        }
    }

} // Em0010.Action
} // app
