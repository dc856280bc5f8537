/*
 * Em0010's damage action. It reuses the shared damage request and tag registration and replaces
 * the handlers: once the motion on the handler's layer ends while running, it marks the action
 * ended and forgets the damage, and exit forgets it as well.
 */
using via;
using via.motion;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// ダメージAction
    /// </summary>
    public class Damage : EnemyDamageAction
    {
		//--------------------------------------------------------------------------
        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            // Keeps the DamageStand binding and hash from the shared action.
            base.registerProcess(param);

            param.Enter = ( MotionDelegate.HandlerArg arg ) => {
            };

            param.Run = ( MotionDelegate.HandlerArg arg ) => {
                if ( MotionMgr.isMotionEnd( arg.LayerIndex ) ) {
                    // ダメージモーションが終わったので、まとめて開放
                    isActionEnd = true;
                    enemyActionController.forgetDamage();
                }
            };

            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
                enemyActionController.forgetDamage();                
            };
        }

    }

} // Em0010.Action

} // app
