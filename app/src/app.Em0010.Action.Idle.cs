/*
 * Em0010's idle action. It binds the shared Idle tag to Em0010's Idle motion group as an idle
 * action, adds the tag to the handler's hashes and installs empty handlers; request and permission
 * come from EnemyIdleAction.
 */
using via;
using via.motion;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// 待機Action
    /// </summary>
    public class Idle : EnemyIdleAction
    {
		//--------------------------------------------------------------------------
        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
			BasicAnimController.registerIdleAction(Tag, MotionGroupIDList.em0010.Idle);
			param.Hashes.Add( Tag );

            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Run = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
            };
        }

    }

} // Em0010.Action

} //app
