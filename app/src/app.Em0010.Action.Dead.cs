/*
 * Em0010's death action. It binds the shared Dead tag to Em0010's Dead motion group, adds the tag
 * to the handler's hashes and installs empty handlers.
 */
using via;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// 死亡Action
    /// </summary>
    public class Dead : EnemyDeadAction
    {
        //--------------------------------------------------------------------------
        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
			// The binding goes through registerAttackAction, the same call used for attacks.
			BasicAnimController.registerAttackAction(Tag, MotionGroupIDList.em0010.Dead);
			param.Hashes.Add( Tag );		// 先に登録したHashに追加する場合
	
            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Run = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
            };
        }

    }

} // Em0010.Action

} // app
