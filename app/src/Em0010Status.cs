/*
 * Em0010's enemy status component: on awake it runs the base enemy setup, then caches the
 * Em0010ActionController found on the same game object.
 */
using via;
using via.attribute;

namespace app {

    //========================================================================================================
    /// <summary>
    /// エネミー状態
    /// </summary>
    [MenuCategory( "Behavior/Enemy/Em0010/" )]
    public class Em0010Status : EnemyStatus, IEm0010Status
    {
        private Em0010ActionController  MyAction;

        protected override void doAwake()
        {
            base.doAwake();

            MyAction = GameObject.getComponent<Em0010ActionController>();
        }
    }

} //app
